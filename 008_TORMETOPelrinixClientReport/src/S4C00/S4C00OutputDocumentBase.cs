/*
 * Prepares each row and item of the purchase ranking report for output. SetRowType picks a row
 * layout from each record's DataKubun. The OnBeginItem* hooks fill banner, print and Excel item
 * values from the first condition in Header and the current record. NeedToNextPage breaks pages
 * after Key1 totals and period totals. In Standard output, OnBeginPage builds a bookmark tree of
 * supplier account, optional 伝区 and Key1. It does this using remembered last-bookmarked values and
 * a page counter that OnBeginDocument resets. ReportOutputDocument and ReportOutputDocumentTable
 * override SetMeisaiRowType or SetRowType and use HasSyohinMei2Row and HasKikakuRow to choose
 * multi-line product layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// (s4c00)仕入順位表帳票の帳票出力用ドキュメントの基底クラス
    /// </summary>
    internal class S4C00OutputDocumentBase : PelrinixReportOutputDocumentBase<BES4C00Condition>
    {
        #region 内部定数定義
        /// <summary>
        /// Row type strings written to dataRow.RowType. The base SetRowType uses RowKey2,
        /// RowDefault, RowJunigai and the three plain total types; the _Syohin, SyohinMei2,
        /// KikakuKataban and _3Line names are assigned by the overriding row-type methods.
        /// </summary>
        protected static class S4C00RowType
        {
            public const string RowKey2 = "RowKey2";  // 印刷処理にて作成する行のRowType
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";  // Resource内の行オブジェクトのタグ
            public const string RowDefault_Syohin = "RowDefault_Syohin";  // 品名、企画、型番、色、大きさ項目抽出
            public const string RowSyohinMei2 = "RowSyohinMei2";  // 〃品名名２行
            public const string RowKikakuKataban = "RowKikakuKataban";  // 〃企画、型番、色、大きさ行
            public const string RowDefault_3Line = "RowDefault_3Line";  // 明細行（3行構成）
            public const string RowJunigai = "RowJunigai";
            public const string RowJunigai_3Line = "RowJunigai_3Line";  // 順位外（3行構成）
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
        }
        #endregion

        #region 内部定数・変数定義

        /// <summary>
        /// Starting values for the remembered account and 伝区. Because of them, the first page's
        /// values compare unequal and get a bookmark, unless the record's enum value itself casts
        /// to -1.
        /// </summary>
        private const Int16 BookMarkShireKamoku_DefaultValue = -1;
        private const Int16 BookMarkDenku_DefaultValue = -1;

        /// <summary>
        /// Last values bookmarked at levels 1, 2 and Key1. A bookmark is added only when the page's
        /// first record differs from these. Setting a higher level clears the lower ones, so they
        /// are emitted again under the new parent.
        /// </summary>
        private Int16 m_BookMarkShireKamoku = BookMarkShireKamoku_DefaultValue;
        private String m_BookMarkCode = null;
        private Int32 m_BookMarkDenku = BookMarkDenku_DefaultValue;

        /// <summary>
        /// Incremented in OnBeginPage and printed by the PageManually banner item. NeedToNextPage
        /// resets it to 0 when a period total is followed by another supplier account. That runs
        /// before the next OnBeginPage, so the new account's first page shows 1.
        /// </summary>
        private Int32 m_PageManually = 0;     // バナー以外のページ(手動カウント）

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 帳票ドキュメント基底クラスのコンストラクタ
        /// </summary>
        public S4C00OutputDocumentBase()
        {

        }

        #endregion

        #region 出力前処理

        /// <summary>
        /// 帳票出力の開始前に呼ばれます。
        /// データ取得は行われますが、出力は行われません。
        /// 出力処理に入る前の前処理として使用することができます。
        /// </summary>
        /// <param name="context">書類出力の状態</param>
        protected override void OnBeginDocument( DocumentContext context )
        {
            // All state is reset at the start of every run; otherwise a second output from the
            // same instance would continue the page count and skip bookmarks whose values match
            // the previous run.
            base.OnBeginDocument( context );

            m_PageManually = 0;            // バナー以外のページ
            m_BookMarkShireKamoku = BookMarkShireKamoku_DefaultValue;
            m_BookMarkCode = null;
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
        }

        /// <summary>
        /// 本紙が開始する際
        /// 本紙1ページごとに呼ばれます。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage( DocumentContext context )
        {
            //帳票の名前
            if( context.OutputType == OutputType.Excel )
            {
                // In Excel output every page start sets the same sheet name.
                context.SheetName = "仕入順位表";
            }

            List<BES4C00Condition> list = context.Header as List<BES4C00Condition>;
            // FirstOrDefault plus the null check below cover a Header that is not a condition list
            // or is empty.
            BES4C00Condition conditions = list != null ? list.FirstOrDefault() : null; // 抽出条件
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;

            // 途中で空データの場合は条件がないので、次の項目をしない。
            if( conditions == null
                || dataRow == null )
            {
                // Returning before the increment means a page without a record or condition is not
                // counted and gets no bookmarks.
                return;
            }

            m_PageManually++;

            // Bookmarks are set only for Standard output; other output types only get the page
            // count.
            if( context.OutputType == OutputType.Standard )
            {
                // These three calls must run in this order. A changed account clears the
                // remembered 伝区 and Key1 code, so the checks below emit those bookmarks again
                // under the new account on the same page.
                if( m_BookMarkShireKamoku != (Int16)( dataRow.ShireKamoku ) )
                {
                    // 仕入科目のワンタッチジャンプボタンの設定
                    SetBookMarkShireKamoku( context, dataRow );
                }

                // SetBookMarkDenku compares with the remembered 伝区 itself, so calling it on every
                // page adds a bookmark only on change.
                if( conditions.IsDenkuGoto )
                {
                    // 伝区のワンタッチジャンプボタンの設定
                    SetBookMarkDenku( context, dataRow );
                }

                // The Key1 level exists only when a Key1 grouping was chosen; with NONE the tree
                // stops at account or 伝区.
                if( conditions.Key1 != BES4C00.Key1Type.NONE )
                {
                    SetBookMarkKey1( context, dataRow, conditions );
                }
            }
        }

        /// <summary>
        /// 仕入科目に対するブックマークを設定する
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        private void SetBookMarkShireKamoku( DocumentContext context, S4C00OutputEntity dataRow )
        {
            Int16 BookMarkLevel1 = 1; // ブックマーク階層の一番上

            // Level 1 is the top of the tree; the label is the account formatted by
            // KomokuEdit.EditKamoku.
            context.SetBookMark( BookMarkLevel1, KomokuEdit.EditKamoku( dataRow.ShireKamoku ) );
            m_BookMarkShireKamoku = (Int16)( dataRow.ShireKamoku );

            // 改仕入先科目印字時は変数をクリアする
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
            m_BookMarkCode = null;
        }

        /// <summary>
        /// 伝区に対するブックマークを設定する
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        private void SetBookMarkDenku( DocumentContext context, S4C00OutputEntity dataRow )
        {

            // The 伝区 level sits directly under the supplier account.
            Int16 BookMarkLevel2 = 2;

            // A new 伝区 also clears the remembered Key1 code, so the next SetBookMarkKey1 call on
            // this page nests a fresh Key1 bookmark under it.
            if( m_BookMarkDenku != (Int32)( dataRow.Key0Denku ) )
            {
                context.SetBookMark( BookMarkLevel2, EditDenku( dataRow.Key0Denku ) );
                m_BookMarkDenku = (Int32)( dataRow.Key0Denku );
                m_BookMarkCode = null;
            }
        }

        /// <summary>
        /// Key1項目に対するブックマークを設定する
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        /// <param name="condition"></param>
        private void SetBookMarkKey1( DocumentContext context, S4C00OutputEntity dataRow, BES4C00Condition condition )
        {

            // 伝区同梱の判定により、セットするブックマーク階層を切り替える。
            Int16 BookMarkLevel3 = ( condition.IsDenkuGoto ) ? (Int16)3 : (Int16)2;

            // Pages whose first record is a period total add no Key1 bookmark, since that row has
            // no Key1 group of its own. Level 3 is used under a 伝区 level, otherwise level 2
            // directly under the account.
            if( m_BookMarkCode != dataRow.Key1Code && dataRow.DataKubun != BES4C00.DataKubunType.KIKAN_TOTAL )
            {
                context.SetBookMark( BookMarkLevel3, EditKey1( condition, dataRow ).Trim() );
                m_BookMarkCode = dataRow.Key1Code;
            }
        }

        /// <summary>
        /// 伝区項目の編集を行う
        /// </summary>
        /// <param name="denku"></param>
        /// <returns></returns>
        private String EditDenku( Denku denku )
        {
            // Maps each known 伝区 to its label for bookmarks and the Denku banner item; any other
            // value yields an empty string.
            switch( denku )
            {
                case Denku.CARD:  // カード
                    return "カード";
                case Denku.CASH:  // 現金
                    return "現金";
                case Denku.KEIYAKU:  // 契約
                    return "契約";
                case Denku.KAKE:  // 掛買
                    return "掛買";
                case Denku.OTHERS:  // その他
                    return "その他";
                case Denku.NAISEI: // 内製
                    return "内製";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Key1項目の編集を行う。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        private String EditKey1( BES4C00Condition condition, S4C00OutputEntity dataRow )
        {

            // Key1項目が「部門グループ」の場合は、コードとグループ名を編集して返す。
            if( condition.Key1 == BES4C00.Key1Type.BUMON_GROUP )
            {
                // Department groups are formatted from the system's department digit count
                // (BumonKeta) with code and group name, the same as the Key1Title banner branch.
                return KomokuEdit.EditFormBumonGroupCode( condition.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1 );
            }
            // それ以外の項目は指定項目と名称から、タイトルを出力する。
            else
            {
                // Every other Key1 kind is formatted from the key kind, system info, code and both
                // names; the caller trims the result before using it as a bookmark label.
                return KomokuEdit.EditCode( condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2 );

            }
        }

        /// <summary>
        /// 明細行に設定する行タイプを設定する
        /// </summary>
        protected virtual void SetMeisaiRowType( DocumentContext context )
        {
            // In non-Excel output this base version leaves RowType as it was. ReportOutputDocument
            // overrides it to pick RowDefault or RowDefault_Syohin and fill AnyRowTypes.
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;

            // EXCELの時は行データに明細行を統一（行出力でFONT書式をセットしていないため）
            if( context.OutputType == OutputType.Excel )
            {
                dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowDefault;
                return;
            }
        }

        /// <summary>
        /// 各行に設定する行タイプを設定する。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override void SetRowType( DocumentContext context )
        {
            // AnyRowTypes is cleared for every category, not only detail rows, so no record keeps
            // extra rows from an earlier assignment. A DataKubun not listed in the switch leaves
            // RowType unchanged.
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;

            // コントロールオブジェクトからレイアウトを描画する際に参照されるため、リストをクリアする。
            dataRow.AnyRowTypes.Clear();

            switch( dataRow.DataKubun )
            {
                // 仕入先科目
                case BES4C00.DataKubunType.FLID:
                    dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowKey2;
                    break;
                // 明細区分
                case BES4C00.DataKubunType.MEISAI:
                    // Detail rows are delegated so overriding classes can choose product layouts.
                    // The overriding version in ReportOutputDocument adds entries to the
                    // just-cleared AnyRowTypes, and each entry becomes one inserted row after the
                    // record.
                    SetMeisaiRowType( context );
                    break;
                case BES4C00.DataKubunType.JUNIGAI:
                    dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowJunigai;
                    break;
                case BES4C00.DataKubunType.FLID_TOTAL:
                    dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowKey2Total;
                    break;
                case BES4C00.DataKubunType.KEY1_TOTAL:
                    dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowKey1Total;
                    break;
                case BES4C00.DataKubunType.KIKAN_TOTAL:
                    dataRow.RowType = S4C00OutputDocumentBase.S4C00RowType.RowKikanTotal;
                    break;
            }
        }

        #endregion

        #region 出力（この後にCreateControlObjectが呼ばれる）

        /// <summary>
        /// Fills items shared by all output types. It assumes Header holds at least one condition.
        /// Items whose name matches nothing, or whose conditions are not met, keep their existing
        /// value.
        /// </summary>
        protected override void OnBeginItemCommon( DocumentContext context )
        {
            base.OnBeginItemCommon( context );
            BES4C00Condition conditions = ( context.Header as List<BES4C00Condition> )[0];     // 抽出条件
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
            // Builds the text assembled for the title items below.
            string info = "";
            // タグ名が空でないかどうか判定する
            if( !PelrinixStringTool.IsNullOrEmpty( context.Item.Name ) )
            {
                // 共通項目(バナー、紙面)の時
                if( context.Item.OutputClass == OutputClass.Banner )
                {
                    // Key1Title becomes the trimmed name of the Key1 kind, padded to width 10,
                    // then a full-width colon and the formatted code and names. With Key1 NONE the
                    // item is left as is.
                    if( context.Item.Name == "Key1Title" )
                    {
                        if( conditions.Key1 != BES4C00.Key1Type.NONE )
                        {
                            //　改行前項目を表示する
                            info = conditions.SysInfo.GetName( conditions.Key1, true ).TrimEnd( new char[] { } );
                            // The Key1 name is padded with spaces up to display width 10 before
                            // the colon. For example, a name measuring 6 gets 4 spaces. A name
                            // measuring more than 10 gets no spaces.
                            info += new string( ' ', Math.Max( 0, 10 - TORMETO.BaseFramework.StringTool.GetStringLength( info ) ) ) + "：";
                            // Department groups use the group formatter; every other Key1 kind
                            // uses the general code formatter.
                            if( (int)conditions.Key1 == (int)BES4C00.Key1Type.BUMON_GROUP )
                            {
                                info += KomokuEdit.EditFormBumonGroupCode( conditions.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1 );
                            }
                            else
                            {
                                info += KomokuEdit.EditCode( conditions.Key1, conditions.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2 );
                            }
                            context.Item.Value = info;
                        }
                    }
                    else if( context.Item.Name == "TitleOther" )
                    {
                        // For example, tax-included output becomes "【金額：税込】 " followed by the
                        // calculation period formatted with the system's era setting.
                        string tax = ( conditions.InKomiFlg == InKomiFlg.INKOMI ) ? "税込" : "税抜";
                        info = "【金額：" + tax + "】 ";
                        info += KomokuEdit.EditDateFromTo( conditions.SysInfo.Nengo, conditions.CalcDateFrom, conditions.CalcDateTo );
                        context.Item.Value = info;
                    }
                    else if( context.Item.Name == "Key3Title" )
                    {
                        // An empty char array makes TrimEnd remove trailing white space.
                        context.Item.Value = conditions.SysInfo.GetName( conditions.Key3, true ).TrimEnd( new char[] { } );
                    }
                }
                else if( context.Item.OutputClass == OutputClass.Preview )
                {
                    // Key2Title is prefixed with "■". The checks below are separate ifs rather
                    // than else-ifs, but the item names differ, so at most one applies.
                    if( context.Item.Name == "Key2Title" )
                    {
                        if( conditions.Key2 != BES4C00.Key2Type.NONE )
                        {
                            //　改行前項目を表示する
                            if( (int)conditions.Key2 == (int)BES4C00.Key2Type.BUMON_GROUP )
                            {
                                info = "■" + KomokuEdit.EditFormBumonGroupCode( conditions.SysInfo.BumonKeta, dataRow.Key2Code, dataRow.Key2Mei1 );
                            }
                            else
                            {
                                info = "■" + KomokuEdit.EditCode( conditions.Key2, conditions.SysInfo, dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2 );
                            }
                            context.Item.Value = info;
                        }
                    }
                    // 構成率（仕入）
                    if( context.Item.Name == "KoseiRitsuShire" )
                    {

                        // Composition rate is set only on total-type rows; detail and out-of-rank
                        // rows keep their own value. A total shows 100.0 only at the top grouping
                        // level, and is cancelled otherwise. For example, with Key1 set and Key2
                        // NONE, FLID_TOTAL is cancelled, KEY1_TOTAL prints 100.0, and KIKAN_TOTAL
                        // and FLID rows are cancelled.
                        if( dataRow.DataKubun != BES4C00.DataKubunType.MEISAI && dataRow.DataKubun != BES4C00.DataKubunType.JUNIGAI )
                        {
                            if( dataRow.DataKubun == BES4C00.DataKubunType.FLID_TOTAL )
                            {
                                // 仕入先科目の計の時は、Key2が指定されていれば「100.0」を設定する
                                if( conditions.Key2 != BES4C00.Key2Type.NONE )
                                {
                                    context.Item.Value = 100.0f;
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                            else if( dataRow.DataKubun == BES4C00.DataKubunType.KEY1_TOTAL )
                            {
                                if( conditions.Key2 == BES4C00.Key2Type.NONE && conditions.Key1 != BES4C00.Key1Type.NONE )
                                {
                                    context.Item.Value = 100.0f;
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                            else
                            {
                                if( conditions.Key2 == BES4C00.Key2Type.NONE && conditions.Key1 == BES4C00.Key1Type.NONE )
                                {
                                    context.Item.Value = 100.0f;
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                    }
                    // 数量を印字する金額項目
                    if( conditions.InjiTypeSyohin && context.Item.Name == "Suryo" )
                    {

                        // Quantity is formatted to the record's maximum quantity digits for
                        // product rows, unregistered rows, or any row with a nonzero quantity.
                        // Other rows with zero quantity print nothing. When InjiTypeSyohin is off,
                        // this item is not touched here.
                        if( dataRow.MasterKubun == MasterType.SYOHIN ||
                                 dataRow.MasterKubun == MasterType.MI_TOROKU ||
                                 dataRow.Suryo != 0 )
                        {
                            base.SetDigitFormat( context, dataRow.MaxSuryoKeta );
                        }
                        else
                        {
                            // 項目を出力しない
                            context.Item.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items used only in print output: the manual page number, the supplier account
        /// title, the 伝区 label and the indented product sub-lines.
        /// </summary>
        protected override void OnBeginItemPrint( DocumentContext context )
        {
            base.OnBeginItemPrint( context );
            BES4C00Condition conditions = ( context.Header as List<BES4C00Condition> )[0];     // 抽出条件
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
            string info = "";

            // タグ名が空でないかどうか判定する
            if( !PelrinixStringTool.IsNullOrEmpty( context.Item.Name ) )
            {
                // 共通項目(バナー、紙面)の時
                if( context.Item.OutputClass == OutputClass.Banner )
                {
                    if( context.Item.Name == "PageManually" )
                    {
                        context.Item.Value = m_PageManually;
                    }
                    else if( context.Item.Name == "FlidTitle" )
                    {
                        // Only FlId.SHIRE shows "仕入"; every other account shows "仕入以外".
                        context.Item.Value = ( dataRow.ShireKamoku == FlId.SHIRE ) ? "仕入" : "仕入以外";
                    }
                    else if( context.Item.Name == "Denku" )
                    {
                        // Without IsDenkuGoto the Denku item keeps its existing value.
                        if( conditions.IsDenkuGoto )
                        {
                            // 項目に値を直接セットする
                            context.Item.Value = EditDenku( dataRow.Key0Denku );
                        }
                    }
                }
                else if( context.Item.OutputClass == OutputClass.Preview )
                {
                    // 品名名２　企画色大きさ
                    if( conditions.Key3 == BES4C00.Key3Type.SYOHIN )
                    {
                        // Indent for the product sub-lines. When the code column is shown (IsScd),
                        // it is SyohinKeta plus 3 spaces, e.g. 6 digits gives 9 spaces; otherwise
                        // it is 1 space.
                        String head = ( conditions.IsScd ) ? "".PadLeft( conditions.SysInfo.SyohinKeta + 2 + 1 )
                                                           : "".PadLeft( 1 );

                        if( context.Item.Name == "SyohinMei2" )
                        {
                            // The second product name is shaped by the configured
                            // SyohinMei2DisplayDigits before the indent is prefixed.
                            context.Item.Value = head + KomokuEdit.GetDisplayDigitText( dataRow.SyohinMei2, conditions.SyohinMei2DisplayDigits );
                        }
                        else
                        if( context.Item.Name == "Kikaku_Color_Size" )
                        {
                            // 企画型番, color and size are combined by KomokuEdit according to the
                            // conditions, after the same indent.
                            context.Item.Value = head + KomokuEdit.EditKikakuColorSize( dataRow.KikakuKataban, dataRow.Color, dataRow.Size, conditions );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets raw Excel cell values for preview items. Each matched name sets its value and
        /// returns, so at most one branch applies per item.
        /// </summary>
        protected override void OnBeginItemExcel( DocumentContext context )
        {
            base.OnBeginItemExcel( context );

            // タグ名が空でないかどうか判定する
            if( !PelrinixStringTool.IsNullOrEmpty( context.Item.Name ) )
            {
                // EXCEL出力項目の時
                if( context.Item.OutputClass == OutputClass.Preview )
                {
                    BES4C00Condition conditions = ( context.Header as List<BES4C00Condition> )[0];     // 抽出条件
                    S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
                    if( context.Item.Name == "ShireKamoku" )
                    {
                        // Enum values go to Excel as their integer values.
                        context.Item.Value = (int)dataRow.ShireKamoku;
                        return;
                    }
                    // The 伝区 column is written only when 伝区 grouping is on; otherwise the item
                    // keeps its value.
                    if( context.Item.Name == "Key0Denku" && ( conditions.IsDenkuGoto ) )
                    {
                        context.Item.Value = (int)dataRow.Key0Denku;
                        return;
                    }
                    if( context.Item.Name == "DataKubun" )
                    {
                        context.Item.Value = (int)dataRow.DataKubun;
                        return;
                    }
                    if( context.Item.Name == "JisekiKanri" )
                    {
                        // "*" appears only when Key3 is product or department and the record's
                        // JisekiKanri is ON; every other case writes an empty string.
                        if( conditions.Key3 == BES4C00.Key3Type.SYOHIN || conditions.Key3 == BES4C00.Key3Type.BUMON )
                        {
                            if( dataRow.JisekiKanri == RevOnOffType.ON )
                            {
                                context.Item.Value = "*";
                            }
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                        return;
                    }
                    // Tax-rate mark codes are converted by AdjustZeiritsuText for whichever of
                    // Key1, Key2 or Key3 is the tax-rate mark kind.
                    if( context.Item.Name == "Key1Code" && ( (int)conditions.Key1 == (int)BES4C00.Key1Type.ZEIRITSU_MARK ) )
                    {
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText( dataRow.Key1Code, conditions.SysInfo, true );
                        return;
                    }
                    if( context.Item.Name == "Key2Code" && ( (int)conditions.Key2 == (int)BES4C00.Key2Type.ZEIRITSU_MARK ) )
                    {
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText( dataRow.Key2Code, conditions.SysInfo, true );
                        return;
                    }
                    if( context.Item.Name == "Key3Code" && ( (int)conditions.Key3 == (int)BES4C00.Key3Type.ZEIRITSU_MARK ) )
                    {
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText( dataRow.Key3Code, conditions.SysInfo, true );
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// 改ページ判定を行う
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage( DocumentContext context )
        {
            // Excel output is one continuous sheet, so it never breaks pages.
            if( context.OutputType == OutputType.Excel )
            {
                return false;
            }

            // 改ページ判定する内容
            // 仕入順位表はKey1計又は期間計の後で改ページ
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
            // PeekNextRecord looks ahead without consuming. On the last record nextRow is null and
            // no break is requested.
            S4C00OutputEntity nextRow = context.PeekNextRecord() as S4C00OutputEntity;

            if( dataRow != null && nextRow != null )
            {
                // Break after a Key1 total unless a period total follows, which keeps the period
                // total on the same page as the last Key1 total.
                if( dataRow.DataKubun == BES4C00.DataKubunType.KEY1_TOTAL &&
                    nextRow.DataKubun != BES4C00.DataKubunType.KIKAN_TOTAL )
                {
                    // 次の行が期間計でない場合の判定
                    return true;
                }
                else
                {
                    if( dataRow.DataKubun == BES4C00.DataKubunType.KIKAN_TOTAL )
                    {
                        // A period total always breaks. When the next record has another account,
                        // the page count and Key1 memo restart. The account change itself triggers
                        // a level-1 bookmark on the next page, which also clears the remembered
                        // 伝区.
                        if( dataRow.ShireKamoku != nextRow.ShireKamoku )
                        {
                            m_PageManually = 0;
                            m_BookMarkCode = null;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Excel形式の項目名称

        /// <summary>
        /// Excelの項目のキーのコードの項目名を設定する。
        /// </summary>
        /// <param name="key">キー項目のID</param>
        /// <returns>キー項目のコードの項目名</returns>
        protected override string SetExcelKeyCodeCaption( KomokuID key, BESysInfo sysInfo )
        {
            // Department group uses a fixed caption; other keys take their trimmed name from
            // EditBunruiId.
            String name = String.Empty;

            if( key == KomokuID.BUMON_GROUP )
            {
                name = "部門グループ";
            }
            else
            {
                // 末尾の空白は削除する。
                name = KomokuEdit.EditBunruiId( key, sysInfo, false ).TrimEnd( new char[] { } );
            }

            String code = string.Empty;
            // Most keys get the name plus "コード", e.g. a key named X gives "Xコード". The date key
            // becomes "仕入日", and the listed keys use the bare name.
            switch( key )
            {
                case KomokuID.DATE: // 日付
                    code = "仕入日"; //項目に"コード"を付けたくないため、ここで対応を行う
                    break;
                case KomokuID.TEKIYO:  // 摘要
                case KomokuID.KAMOKU:  // 科目
                case KomokuID.KAMOKU_SUB:  // 科目補助
                case KomokuID.SOSIKI:  // 組織
                case KomokuID.NAISEI_KAISYA:  // 内製
                case KomokuID.GENKA:  // 減価
                case KomokuID.DENKU:  // 伝区
                case KomokuID.ZEIRITSU_MARK:  // 軽減税率マーク
                    code = name;
                    break;
                default:
                    code = name + "コード";
                    break;
            }
            return code;
        }

        /// <summary>
        /// Excelの項目のキーの名称を設定する。
        /// </summary>
        /// <param name="key">キー項目のID</param>
        /// <returns>キー項目の名称</returns>
        protected override string SetExcelKeyMei1Caption( KomokuID key, BESysInfo sysInfo )
        {
            // The key name comes from GetName, except 摘要 and department group, which are fixed.
            String name;
            if( key == KomokuID.TEKIYO )
            {
                name = "摘要"; // キーが摘要の場合
            }
            else if( key == KomokuID.BUMON_GROUP )
            {
                name = "部門グループ";
            }
            else
            {
                name = sysInfo.GetName( key, false );
            }
            String meiNo1 = string.Empty;

            // The listed keys have no name caption (empty). The tax-rate mark gets a fixed
            // caption, product gets "名１" because it also has a second name, and all others get
            // "名". For example, 摘要 becomes "摘要名".
            switch( key )
            {
                case KomokuID.DATE:  // 日付
                case KomokuID.KAMOKU:  // 科目
                case KomokuID.KAMOKU_SUB:  // 科目補助
                case KomokuID.SOSIKI:  // 組織
                case KomokuID.NAISEI_KAISYA:  // 内製
                case KomokuID.GENKA:  // 減価
                case KomokuID.DENKU:  // 伝区
                    meiNo1 = String.Empty;  // 名１は空
                    break;
                case KomokuID.ZEIRITSU_MARK:  // 軽減税率マーク
                    meiNo1 = "軽減税率マーク";
                    break;
                case KomokuID.SYOHIN:  // 商品
                    meiNo1 = name + "名１";
                    break;
                default:
                    meiNo1 = name + "名";
                    break;
            }
            return meiNo1;
        }

        /// <summary>
        /// Excel項目名を設定する 品名名２（Excelにはないので設けていないが、今後使用を検討して用意)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei2Caption( KomokuID key, BESysInfo sysInfo )
        {
            String meiNo2 = String.Empty;
            // Every key gets its trimmed EditBunruiId name plus "名２", with no per-key exceptions.
            String name = KomokuEdit.EditBunruiId( key, sysInfo, false ).TrimEnd( new char[] { } );
            meiNo2 = name + "名２";

            return meiNo2;

        }

        #endregion

        #region private method

        /// <summary>
        /// True only when the second-name option is on and the record's text is non-null and
        /// non-empty. ReportOutputDocument adds RowSyohinMei2 when this holds.
        /// </summary>
        protected bool HasSyohinMei2Row( BES4C00Condition condition, string syohinMei2 )
        {
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty( syohinMei2 );
        }

        protected bool HasKikakuRow( BES4C00Condition condition, S4C00OutputEntity dataRow )
        {
            // && binds tighter than ||. The result is true when any one of 企画型番, color or size is
            // enabled and its field is non-empty. For example, IsColor on with a non-empty Color
            // returns true even if the other two are empty.
            if( condition.IsKikaku && !string.IsNullOrEmpty( dataRow.KikakuKataban ) ||
                condition.IsColor && !string.IsNullOrEmpty( dataRow.Color ) ||
                condition.IsSize && !string.IsNullOrEmpty( dataRow.Size ) )
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
