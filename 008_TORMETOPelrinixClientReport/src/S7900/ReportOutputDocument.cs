/*
 * Lays out the 仕訳集計表 by turning each S7900OutputEntity into one printed row plus a list of
 * follow-on rows. SetRowType picks the record's own RowType from its DataKubun and fills
 * AnyRowTypes. After the record prints, OnAfterRecordOutput inserts a copy of the record for each
 * listed type. OnBeginItemPrint fills text and graph items by name, using the record and the first
 * condition in the header list. OnBeginPage keeps a page counter per Kamoku and sets bookmarks for
 * security-check output, with m_Kamoku and m_BookMarkCode carrying values between pages.
 * NeedToNextPage asks for a break at each payment heading.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>
    /// 仕訳集計表 ドキュメント
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES7900Condition>
    {
        #region フィールド
        /// <summary>
        /// Key1 code of the last bookmark written. OnBeginPage compares against it so that
        /// BookMark2 is set only when the key changes; it is reset to null on each Kamoku change.
        /// </summary>
        string m_BookMarkCode;

        /// <summary>
        /// ワクに入る金額表示フォーマット
        /// </summary>
        private const string WakuA = "{             }";
        /// <summary>
        /// ワクのないフォーマット
        /// </summary>
        private const string WakuC = "[             ]";

        /// <summary>
        /// Page number within the current Kamoku, printed by the PageManually item.
        /// </summary>
        int m_Page = 1 ;
        /// <summary>
        /// Kamoku of the previous page, where -1 stands for none seen yet, so the first page of a
        /// document counts as a change.
        /// </summary>
        short m_Kamoku = -1;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportOutputDocument()
        {
        }
        #endregion

        #region 実装
        /// <summary>
        /// ドキュメントの開始時に呼び出されます
        /// </summary>
        protected override void OnBeginDocument( DocumentContext context )
        {
            // After the base setup, m_Kamoku goes back to -1 so a new run starts its page count
            // and bookmarks afresh. m_Page needs no reset because the detected Kamoku change sets
            // it to 1.
            base.OnBeginDocument( context );

            // 項目設定初期化
            this.m_Kamoku = -1;
        }
        /// <summary>
        /// ページの開始時に呼び出されます
        /// </summary>
        protected override void OnBeginPage( DocumentContext context )
        {
            // Header is the condition list and Record is the record starting the page. If either
            // is not of the expected type, nothing changes, including the page counter.
            List<BES7900Condition> condition = context.Header as List<BES7900Condition>;
            S7900OutputEntity record = context.Record as S7900OutputEntity;
            if ( condition == null || record == null )
                return;

            // Example: three pages with Kamoku Shiire, Shiire, ShiireIgai are numbered 1, 2, 1.
            if ( this.m_Kamoku != (short)record.Kamoku )
            {
                this.m_Page = 1;
            }
            else
            {
                this.m_Page++;
            }

            // セキュリティチェック用の場合のみ実行する
            if ( context.OutputType == OutputType.SecurityCheck )
            {

                // BookMark1 is set once per Kamoku, and any Kamoku other than Shiire and
                // ShiireIgai is labelled 前払金. Clearing m_BookMarkCode forces BookMark2 to be
                // rewritten for the first key under the new Kamoku, even if its code equals the
                // previous one.
                if ( this.m_Kamoku != (short)record.Kamoku )
                {
                    if ( record.Kamoku == NSKamokuType.Shiire )
                    {
                        context.BookMark1 = "仕入";
                    }
                    else if ( record.Kamoku == NSKamokuType.ShiireIgai )
                    {
                        context.BookMark1 = "仕入以外";
                    }
                    else
                    {
                        context.BookMark1 = "前払金";
                    }

                    this.m_BookMarkCode = null;
                }

                if ( this.m_BookMarkCode != record.BookMarkCode )
                {
                    string bookMark = string.Empty;

                    // ＢｏｏｋＭａｒｋ２はキーにより値の取得方法が異なる
                    if ( condition[0].Key1 == KomokuID.Null )       // 全社合計
                    {
                        // 編集しない
                        bookMark = string.Empty;
                    }
                    else if ( condition[0].Key1 == KomokuID.Bumon_Group )      // 部門グループ
                    {
                        // For a department-group key, the code and name are formatted using the
                        // department digit count from SysInfo. The remaining keys go through
                        // EditCode with both bookmark names.
                        bookMark = KomokuEdit.EditFormBumonGroupCode( condition[0].SysInfo.BumonKeta, record.BookMarkCode, record.BookMarkMei1 );
                    }
                    else
                    {
                        bookMark = KomokuEdit.EditCode( condition[0].Key1, condition[0].SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2 );
                    }

                    context.BookMark2 = bookMark.Trim();

                    // Remembering the code means later pages with the same key keep the current
                    // BookMark2.
                    this.m_BookMarkCode = record.BookMarkCode;
                }
                
            }

            // This is updated last, after both comparisons above, so they compare against the
            // previous page's Kamoku. Moving it earlier would stop both the page reset and
            // BookMark1 from ever firing.
            this.m_Kamoku = (short)record.Kamoku;
        }
        /// <summary>
        /// 明細行の行タイプを Excel 行オブジェクトに設定する場合に呼び出されます
        /// </summary>
        protected override void SetRowType( DocumentContext context )
        {
            S7900OutputEntity record = context.Record as S7900OutputEntity;
            // AnyRowTypes is cleared first so repeated calls for one record do not pile up extra
            // rows. RowType is the record's own row, and each AnyRowTypes entry becomes an
            // inserted copy, in list order. A DataKubun not handled below keeps its RowType and
            // gets no extra rows.
            record.AnyRowTypes.Clear();

            // 出力行取得
            switch ( record.DataKubun )
            {
                // The credit-side heading expands to a blank, the Kaikakekin, Genkin, Card and
                // Sonota rows, a rule line and the total, followed by two blanks.
                case BES7900CL.DataKubunType.ShireKashikataMei:		// 仕入・貸方明細(見出し)
                    record.RowType = S7900RowType.RowShireKashikataMei;
                    record.AnyRowTypes.Add( S7900RowType.RowBlank );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataKaikakekin );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataGenkin );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataCard );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataSonota );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataLine );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKashikataGokei );
                    record.AnyRowTypes.Add( S7900RowType.RowBlank );
                    record.AnyRowTypes.Add( S7900RowType.RowBlank );
                    break;
                case BES7900CL.DataKubunType.ShireKarikataMei:	// 仕入・借方勘定明細(見出し) 
                    // The next record is read ahead only to see whether another debit heading
                    // follows. If one does, a blank row is added to close this block.
                    S7900OutputEntity next = context.PeekNextRecord() as S7900OutputEntity;
                    // Only the first heading of a run gets the caption rows. Later ones print
                    // directly as detail rows.
                    if ( record.IsFirstMeisai )
                    {
                        record.RowType = S7900RowType.RowShireKarikataMei;
                        record.AnyRowTypes.Add( S7900RowType.RowBlank );
                        record.AnyRowTypes.Add( S7900RowType.RowShireKarikataCaption1 );
                        record.AnyRowTypes.Add( S7900RowType.RowShireKarikataCaption2 );
                        record.AnyRowTypes.Add( S7900RowType.RowShireKarikataLine );

                        // 出力がスキップされている場合は内容出力される (Excel２００７バグ対応)
                        if ( record.SyukeiSumiFlag )
                        {
                            // With SyukeiSumiFlag set, the detail row follows the captions as an
                            // extra row.
                            record.AnyRowTypes.Add( S7900RowType.RowShireKarikataMeisai );

                            // 明細が続き、科目で見出しが変わる場合は下部にも罫線をセットする
                            if ( next.DataKubun == BES7900CL.DataKubunType.ShireKarikataMei )
                                record.AnyRowTypes.Add( S7900RowType.RowBlank );
                        }
                    }
                    else
                    {
                        // A debit heading that is not the first becomes a detail row itself.
                        record.RowType = S7900RowType.RowShireKarikataMeisai;

                        // 明細が続き、科目で見出しが変わる場合は下部にも罫線をセットする
                        if ( next.DataKubun == BES7900CL.DataKubunType.ShireKarikataMei )
                            record.AnyRowTypes.Add( S7900RowType.RowBlank );
                    }
                    break;
                case BES7900CL.DataKubunType.ShireKarikataMeisai:	// 仕入・借方勘定明細
                    // A debit detail record prints as a rule line, then the taxable total, the
                    // adjustment rows whose amounts are non-zero, a blank, the non-taxable total
                    // and two subtotal rows.
                    record.RowType = S7900RowType.RowShireKarikataLine;
                    record.AnyRowTypes.Add( S7900RowType.RowShireKarikataKazeiGokei );

                    // Example: Choseigaku 100 with SyohizeiChoseigaku 10 gives both adjustment
                    // rows. Choseigaku 0 with SyohizeiChoseigaku 10 gives only the first.
                    if ( this.IsOutputChoseigaku1( record ) )
                    {
                        record.AnyRowTypes.Add( S7900RowType.RowShireKarikataChoseigaku_1 );
                    }

                    if ( this.IsOutputChoseigaku2( record ) )
                    {
                        record.AnyRowTypes.Add( S7900RowType.RowShireKarikataChoseigaku_2 );
                    }

                    record.AnyRowTypes.Add( S7900RowType.RowBlank );

                    record.AnyRowTypes.Add( S7900RowType.RowShireKarikataHiKazeiGokei );

                    record.AnyRowTypes.Add( S7900RowType.RowShireKarikataSub1 );
                    record.AnyRowTypes.Add( S7900RowType.RowShireKarikataSub2 );
                    break;
                case BES7900CL.DataKubunType.ShiharaiMei:			// 支払い明細(見出し)
					// In the payment heading, the set-off and discount rows are left out when
					// Kamoku is Maebarai. A blank plus the prepayment row is added only when the
					// Maebarai amount is non-zero.
					record.RowType = S7900RowType.RowShiharaiMei;
                    record.AnyRowTypes.Add( S7900RowType.RowBlank );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiCaption );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiLine );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiGenkin );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiKogite );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiFurikomi );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiTegata );
                    if ( record.Kamoku != NSKamokuType.Maebarai )
                    {
                        // 前払金以外の場合のみ
                        record.AnyRowTypes.Add( S7900RowType.RowShiharaiSosai );
                        record.AnyRowTypes.Add( S7900RowType.RowShiharaiNebiki );
                    }
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiSonota );
                    record.AnyRowTypes.Add( S7900RowType.RowShiharaiDensai );
                    if ( record.Maebarai != 0 )
                    {
                        record.AnyRowTypes.Add( S7900RowType.RowBlank );
                        record.AnyRowTypes.Add( S7900RowType.RowMaebarai );
                    }
                    break;
            }
        }
		/// <summary>
        /// 調整額１行目を出力するかどうかを返します
        /// </summary>
        private bool IsOutputChoseigaku1( S7900OutputEntity outputEntity )
        {
            // True when any of the four adjustment amounts is non-zero, so the first row can show
            // whichever amount of a pair is present.
            return outputEntity.Choseigaku != 0M || outputEntity.SyohizeiChoseigaku != 0M || outputEntity.UchiZeiChoseigaku != 0M || outputEntity.UchiZeiSyohizeiChoseigaku != 0M;
        }

        /// <summary>
        /// 調整額２行目を出力するかどうかを返します
        /// </summary>
        private bool IsOutputChoseigaku2( S7900OutputEntity outputEntity )
        {
            // Because && binds tighter than ||, this is true when Choseigaku and
            // SyohizeiChoseigaku are both non-zero, or UchiZeiChoseigaku and
            // UchiZeiSyohizeiChoseigaku are both non-zero. Only then does a second value remain
            // after row 1.
            return outputEntity.Choseigaku != 0M && outputEntity.SyohizeiChoseigaku != 0M || outputEntity.UchiZeiChoseigaku != 0M && outputEntity.UchiZeiSyohizeiChoseigaku != 0M;
        }

        /// <summary>
        /// 項目の印刷開始時に呼び出されます
        /// </summary>
        protected override void OnBeginItemPrint( DocumentContext context )
        {
            base.OnBeginItemPrint( context );

            // Items without a name are left to the base handling.
            if ( !PelrinixStringTool.IsNullOrEmpty( context.Item.Name ) )
            {
                if ( context.Item.OutputClass == OutputClass.Text )
                {
                    #region 文字列
                    // Header is the condition list, and only its first entry is read below.
                    List<BES7900Condition> header = context.Header as List<BES7900Condition>;
                    S7900OutputEntity dataRow = context.Record as S7900OutputEntity;

                    if ( context.Item.Name == "PageManually" )
                    {
                        // Example: m_Page 3 prints as 3ページ, with no leading zeros.
                        context.Item.Value = this.m_Page.ToString( "#####0" ) + "ページ";
                    }
                    else if ( context.Item.Name == "Kamoku" )
                    {
                        // Any Kamoku other than Shiire and ShiireIgai prints the prepayment label.
                        if ( dataRow.Kamoku == NSKamokuType.Shiire )
                        {
                            context.Item.Value = "【仕    入】";
                        }
                        else if ( dataRow.Kamoku == NSKamokuType.ShiireIgai )
                        {
                            context.Item.Value = "【仕入以外】";
                        }
                        else
                        {
                            context.Item.Value = "【前 払 金】";
                        }
                    }
                    else if ( context.Item.Name == "Key1Title" )
                    {
                        string key1Title = string.Empty;
                        // A Key1 outside the four the controller offers leaves the title empty.
                        if ( header[0].Key1 == KomokuID.Null )       // 全社合計
                        {
                            key1Title = "全社合計";
                        }
                        else if ( header[0].Key1 == KomokuID.Bumon_Group )      // 部門グループ
                        {
                            // The department group has its own formatter using the digit count
                            // from SysInfo. The two department keys share EditCode with the code
                            // and one name.
                            key1Title = "部門ｸﾞﾙｰﾌﾟ：" + KomokuEdit.EditFormBumonGroupCode( header[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei );
                        }
                        else if ( header[0].Key1 == KomokuID.TantoBumon )       // 担当部門
                        {
                            key1Title = "担当部門：" + KomokuEdit.EditCode( header[0].Key1, header[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei );
                        }
                        else if ( header[0].Key1 == KomokuID.MainTantoBumon )       // 主担当部門
                        {
                            key1Title = "主担当部門：" + KomokuEdit.EditCode( header[0].Key1, header[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei );
                        }

                        context.Item.Value = key1Title;
                    }
                    else if ( context.Item.Name == "TitleOther" )
                    {
                        // 日付範囲編集
                        context.Item.Value = KomokuEdit.EditDateFromTo( header[0].SysInfo.Nengo, header[0].CalcDateFrom, header[0].CalcDateTo );
                    }
                    #endregion
                }
                else if ( context.Item.OutputClass == OutputClass.Graph )
                {
                    #region グラフ
                    List<BES7900Condition> header = context.Header as List<BES7900Condition>;
                    S7900OutputEntity dataRow = context.Record as S7900OutputEntity;

                    if ( context.Item.Name == "ShireKashikataMei" )
                    {
                        // In these two-way captions, every Kamoku other than Shiire, including
                        // Maebarai, takes the non-purchase wording.
                        string kamokuMei = dataRow.Kamoku == NSKamokuType.Shiire ? "仕入" : "仕入以外";
                        context.Item.Value = string.Format( "■{0}勘定（貸方）", kamokuMei );
                    }
                    else if ( context.Item.Name == "ShireKashikataKaikakekinCaption" )
                    {
                        // 科目に応じた表示を行う
                        string kamokuMei = dataRow.Kamoku == NSKamokuType.Shiire ? "買掛金" : "未払金";
						context.Item.Value = "・" + kamokuMei;
                    }
                    else if ( context.Item.Name == "ShireKarikataMei" )
                    {
                        string kamokuMei = dataRow.Kamoku == NSKamokuType.Shiire ? "仕入" : "仕入以外";
                        context.Item.Value = string.Format( "■{0}勘定（借方）", kamokuMei );
                    }
                    else if ( context.Item.Name == "SotoZeiShireCaption" )
                    {
                        context.Item.Value = dataRow.Kamoku == NSKamokuType.Shiire ? "外税仕入" : "外税購入";
                    }
                    else if ( context.Item.Name == "UchiZeiMenZeiShireCaption2" )
                    {
                        // "仕入  C "は"仕入"と"C"が別フォントで入力されている為、
                        // 科目によって"仕入  C "をセットする方法を変更し、"仕入"の部分を入れ替える。
                        context.Item.Value = dataRow.Kamoku == NSKamokuType.Shiire ? "仕入  C " : "購入  C ";
                    }
                    else if ( context.Item.Name == "ShiharaiKaikakekinHokaCaption" )
                    {
                        if ( dataRow.Kamoku == NSKamokuType.Shiire )
                        {
                            context.Item.Value = "・買掛金他";
                        }
                        else if ( dataRow.Kamoku == NSKamokuType.ShiireIgai )
                        {
                            context.Item.Value = "・未払金他";
                        }
                        else
                        {
                            context.Item.Value = "・前払金他";
                        }
                    }
                    else if ( context.Item.Name == "UchiZeigakuWaku" )
                    {
                        // Only the minus colour is decided here; Value is left untouched.
                        context.Item.UseMinusColor = (dataRow.UchiZeigaku < 0 );
                    }
                    else if ( context.Item.Name == "Choseigaku_1" )
                    {
                        // Cancel hides the item when the amount is zero, and UseMinusColor colours
                        // negatives. The adjustment items below repeat these same three steps.
                        decimal choseigaku1 = this.GetChoseigaku1( dataRow );

                        context.Item.Cancel = choseigaku1 == 0;
                        context.Item.UseMinusColor = ( choseigaku1 < 0 );
                        context.Item.Value = choseigaku1;
                    }
                    else if ( context.Item.Name == "Choseigaku_2" )
                    {
                        // Row 2 is zero, and so hidden, unless Choseigaku and SyohizeiChoseigaku
                        // are both non-zero.
                        decimal choseigaku2 = this.GetChoseigaku2( dataRow );

                        context.Item.Cancel = choseigaku2 == 0;
                        context.Item.UseMinusColor = ( choseigaku2 < 0 );
                        context.Item.Value = choseigaku2;
                    }
                    else if ( context.Item.Name == "UchiZeiChoseigaku_1" )
                    {
                        decimal uchizeiChoseigaku1 = this.GetUchizeiChoseigaku1( dataRow );

                        context.Item.Cancel = uchizeiChoseigaku1 == 0;
                        context.Item.UseMinusColor = ( uchizeiChoseigaku1 < 0 );
                        context.Item.Value = uchizeiChoseigaku1;
                    }
                    else if ( context.Item.Name == "UchiZeiChoseigaku_2" )
                    {
                        decimal uchizeiChoseigaku2 = this.GetUchizeiChoseigaku2( dataRow );

                        context.Item.Cancel = uchizeiChoseigaku2 == 0;
                        context.Item.UseMinusColor = ( uchizeiChoseigaku2 < 0 );
                        context.Item.Value = uchizeiChoseigaku2;
                    }
                    else if ( context.Item.Name == "ChoseigakuWaku_1" )
                    {
                        decimal choseigaku1 = this.GetChoseigaku1( dataRow );

                        context.Item.Cancel = choseigaku1 == 0;
                        context.Item.UseMinusColor = ( choseigaku1 < 0 );
                        // The frame item uses the row-1 amount for Cancel and colour, but its
                        // Value is a format string. It gets WakuA when Choseigaku itself is
                        // non-zero, and WakuC when row 1 is showing SyohizeiChoseigaku instead.
                        context.Item.Value = dataRow.Choseigaku != 0M ? WakuA : WakuC;
                    }
                    else if ( context.Item.Name == "ChoseigakuWaku_2" )
                    {
                        decimal choseigaku2 = this.GetChoseigaku2( dataRow );

                        context.Item.Cancel = choseigaku2 == 0;
                        context.Item.UseMinusColor = ( choseigaku2 < 0 );
                        // The frame on row 2 is always the frameless WakuC.
                        context.Item.Value = WakuC;
                    }
                    else if ( context.Item.Name == "UchiZeiChoseigakuWaku_1" )
                    {
                        decimal uchizeiChoseigaku1 = this.GetUchizeiChoseigaku1( dataRow );

                        context.Item.Cancel = uchizeiChoseigaku1 == 0;
                        context.Item.UseMinusColor = ( uchizeiChoseigaku1 < 0 );
                        // Mirrors ChoseigakuWaku_1 for the UchiZei pair, choosing WakuA only when
                        // UchiZeiChoseigaku itself is non-zero.
                        context.Item.Value = dataRow.UchiZeiChoseigaku != 0M ? WakuA : WakuC;
                    }
                    else if ( context.Item.Name == "UchiZeiChoseigakuWaku_2" )
                    {
                        decimal uchizeiChoseigaku2 = this.GetUchizeiChoseigaku2( dataRow );

                        context.Item.Cancel = uchizeiChoseigaku2 == 0;
                        context.Item.UseMinusColor = ( uchizeiChoseigaku2 < 0 );
                        context.Item.Value = WakuC;
                    }
                    else if ( context.Item.Name == "ZeiSyubetsu" )
                    {
                        // Records whose tax kind is TaxKind.Uchi are marked with ※, and all others
                        // get an empty string.
                        context.Item.Value = (dataRow.ZeiSyubetsu == TaxKind.Uchi ? "※" : string.Empty);
                    }
                    else if ( context.Item.Name == "ShiharaiGenkinCaption" )
                    {
                        // Payment-type captions come from the names held in the first condition's
                        // SysInfo, not from the record.
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuGenkinMei;
                    }
                    else if ( context.Item.Name == "ShiharaiKogiteCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuKogiteMei;
                    }
                    else if ( context.Item.Name == "ShiharaiFurikomiCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuFurikomiMei;
                    }
                    else if ( context.Item.Name == "ShiharaiTegataCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuTegataMei;
                    }
                    else if ( context.Item.Name == "ShiharaiSosaiCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuSosaiMei;
                    }
                    else if ( context.Item.Name == "ShiharaiNebikiCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuNebikiMei;
                    }
                    else if ( context.Item.Name == "ShiharaiSonotaCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuSonotaMei;
                    }
                    else if ( context.Item.Name == "ShiharaiDensaiCaption" )
                    {
                        context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuDensaiMei;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Row 1 shows Choseigaku when it is non-zero, else SyohizeiChoseigaku. GetChoseigaku2
        /// returns SyohizeiChoseigaku only when row 1 took Choseigaku, so no amount appears twice.
        /// Example: 100 and 10 give 100 then 10; 0 and 10 give 10 then 0, which hides row 2.
        /// </summary>
        private decimal GetChoseigaku1( S7900OutputEntity dataRow )
        {
            return dataRow.Choseigaku != 0M ? dataRow.Choseigaku : dataRow.SyohizeiChoseigaku;
        }

        private decimal GetChoseigaku2( S7900OutputEntity dataRow )
        {
            return dataRow.Choseigaku != 0M ? dataRow.SyohizeiChoseigaku : 0M;
        }

        /// <summary>
        /// Same split for the UchiZei pair, checking UchiZeiChoseigaku first.
        /// </summary>
        private decimal GetUchizeiChoseigaku1( S7900OutputEntity dataRow )
        {
            return dataRow.UchiZeiChoseigaku != 0M ? dataRow.UchiZeiChoseigaku : dataRow.UchiZeiSyohizeiChoseigaku;
        }

        private decimal GetUchizeiChoseigaku2( S7900OutputEntity dataRow )
        {
            return dataRow.UchiZeiChoseigaku != 0M ? dataRow.UchiZeiSyohizeiChoseigaku : 0M;
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 明細を出力した後に呼び出されます
        /// </summary>
        protected override void OnAfterRecordOutput( DocumentContext context )
        {
            S7900OutputEntity dataRow = context.Record as S7900OutputEntity;
            // Each extra type inserts a fresh copy of the record. The object initializer runs
            // after the constructor's copy, so the RowType given here is the one the copy keeps,
            // and the copy starts with its own empty AnyRowTypes.
            dataRow.AnyRowTypes.ForEach ( delegate(string type) {
                this.InsertRow( new S7900OutputEntity( dataRow ) { RowType = type } );
            });
        }
        /// <summary>
        /// 次ページへ改ページが必要なタイミングでTrueを返します
        /// </summary>
        protected override bool NeedToNextPage( DocumentContext context )
        {
            S7900OutputEntity dataRow = context.Record as S7900OutputEntity;

            // Returning true at each ShiharaiMei record starts a new page for every payment
            // section. Any other record, or a missing one, stays on the current page.
            if ( dataRow != null && dataRow.DataKubun == BES7900CL.DataKubunType.ShiharaiMei )
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 行タイプ
        /// <summary>
        /// 仕訳集計表 行タイプ
        /// </summary>
        protected static class S7900RowType
        {
            /// <summary>
            /// Row type keys, each value equal to its name. These strings are what RowType and
            /// AnyRowTypes hold.
            /// </summary>
            public const string RowDefault = "RowDefault";
            public const string RowShireKashikataMei = "RowShireKashikataMei";
            public const string RowShireKashikataKaikakekin = "RowShireKashikataKaikakekin";
            public const string RowShireKashikataGenkin = "RowShireKashikataGenkin";
            public const string RowShireKashikataCard = "RowShireKashikataCard";
            public const string RowShireKashikataSonota = "RowShireKashikataSonota";
            public const string RowShireKashikataLine = "RowShireKashikataLine";
            public const string RowShireKashikataGokei = "RowShireKashikataGokei";
            public const string RowShireKarikataMei = "RowShireKarikataMei";
            public const string RowShireKarikataCaption1 = "RowShireKarikataCaption1";
            public const string RowShireKarikataCaption2 = "RowShireKarikataCaption2";
            public const string RowShireKarikataLine = "RowShireKarikataLine";
            public const string RowShireKarikataMeisai = "RowShireKarikataMeisai";
            public const string RowShireKarikataKazeiGokei = "RowShireKarikataKazeiGokei";
            public const string RowShireKarikataChoseigaku_1 = "RowShireKarikataChoseigaku_1";
            public const string RowShireKarikataChoseigaku_2 = "RowShireKarikataChoseigaku_2";
            public const string RowShireKarikataHiKazeiGokei = "RowShireKarikataHiKazeiGokei";
            public const string RowShireKarikataSub1 = "RowShireKarikataSub1";
            public const string RowShireKarikataSub2 = "RowShireKarikataSub2";
            public const string RowShiharaiMei = "RowShiharaiMei";
            public const string RowShiharaiCaption = "RowShiharaiCaption";
            public const string RowShiharaiLine = "RowShiharaiLine";
            public const string RowShiharaiGenkin = "RowShiharaiGenkin";
            public const string RowShiharaiKogite = "RowShiharaiKogite";
            public const string RowShiharaiFurikomi = "RowShiharaiFurikomi";
            public const string RowShiharaiTegata = "RowShiharaiTegata";
            public const string RowShiharaiSosai = "RowShiharaiSosai";
            public const string RowShiharaiNebiki = "RowShiharaiNebiki";
            public const string RowShiharaiSonota = "RowShiharaiSonota";
            public const string RowShiharaiDensai = "RowShiharaiDensai";
            public const string RowMaebarai = "RowMaebarai";
            public const string RowBlank = "RowBlank";
        }
        #endregion
    }
}
