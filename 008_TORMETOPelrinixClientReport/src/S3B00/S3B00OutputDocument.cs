/*
 * Renders S3B00 report records (S3B00OutputEntity) using the condition list in context.Header,
 * where only the first element is ever read. OnBeginPage names the Excel sheet. SetRowType maps
 * each record's DataKubun to a row type. The per-item hooks fill captions, date-range titles,
 * code/name text and digit formats. For non-Excel output, OnBeforeRecordOutput and
 * OnAfterRecordOutput insert rule and blank rows, and NeedToNextPage starts a new page when
 * Key1Code changes. Key3CodeMei1 shows the Shizai or Seihin code with name when the matching IsScd
 * flag is true, and otherwise only the name.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// S3B00（手配明細表）帳票出力ドキュメント
    /// </summary>
    class S3B00OutputDocument : PelrinixReportOutputDocumentBase<BES3B00Condition>
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public S3B00OutputDocument()
        {
        }
        #endregion

        #region プロテクトメソッド
        /// <summary>
        /// 指定レコード書き込み開始時に呼び出される
        /// </summary>
        /// <param name="context">キー情報</param>
        protected override void OnBeginPage(DocumentContext context)
        {

            // The base page setup runs first, and then the sheet name is set here only for Excel
            // output.
            base.OnBeginPage(context);

            var header = context.Header as List<BES3B00Condition>;
            if (context.OutputType == OutputType.Excel)
            {
                var bunruiFormat = string.Empty;
                // A Key2 of Shizai names the sheet "手配明細表(資材別明細)", and any other key gives
                // "手配明細表(製品別明細)".
                if (header[0].Key2 == KomokuID.Shizai)
                {
                    bunruiFormat = "(資材別明細)";
                }
                else
                {
                    bunruiFormat = "(製品別明細)";
                }
                context.SheetName = "手配明細表" + bunruiFormat;
            }
        }

        /// <summary>
        /// 行タイプの選択
        /// </summary> 
        protected override void SetRowType(DocumentContext context)
        {
            var record = context.Record as S3B00OutputEntity;
            // A DataKubun outside these five cases leaves RowType as it was.
            switch (record.DataKubun)
            {
                case BES3B00.DataKubunType.Key2:
                    record.RowType = "RowKey2";
                    break;
                case BES3B00.DataKubunType.Item:
                    {
                        var header = context.Header as List<BES3B00Condition>;
                        // A zero order number or a zero order quantity selects the Hikiate row.
                        // For example, ChumonNo 1234 with Hachusu 0 still becomes
                        // RowDefault_Hikiate. The break here leaves the switch before RowDefault
                        // is assigned.
                        if (record.ChumonNo == 0 || record.Hachusu == 0)
                        {
                            //注文番号 = 0又は発注数 = 0、手配引きデータ
                            record.RowType = "RowDefault_Hikiate";
                            break;
                        }
                        record.RowType = "RowDefault";
                        break;
                    }
                case BES3B00.DataKubunType.TotalKey2:
                    record.RowType = "RowKey2Total";
                    break;
                case BES3B00.DataKubunType.TotalKey1:
                    record.RowType = "RowKey1Total";
                    break;
                case BES3B00.DataKubunType.TotalKikan:
                    record.RowType = "RowKikanTotal";
                    break;
            }
            return;
        }

        /// <summary>
        /// 列ごとの共通処理
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Header items only get the unit caption, while body items get total captions and
            // per-record digit formats.
            if (context.Item.OutputClass == OutputClass.Header)
            {
                //ヘッダーの時
                if (context.Item.Name == "TaniCaption")
                {
                    var header = context.Header as List<BES3B00Condition>;
                    // The unit caption comes from SysInfo.TaniMei of the first condition.
                    context.Item.Value = header[0].SysInfo.TaniMei;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                //明細の時
                var condition = context.Header as List<BES3B00Condition>;
                var record = context.Record as S3B00OutputEntity;

                // The Key1 total caption is the Key1 label built by EditBunruiId from the first
                // condition's Key1 and SysInfo.
                if (context.Item.Name == "Key1TotalCaption")
                {
                    //合計欄を明示する
                    context.Item.Value = KomokuEdit.EditBunruiId(condition[0].Key1, condition[0].SysInfo, true);
                }
                else if (context.Item.Name == "Seisakusu")//生産数
                {
                    // The digit format is set from the current record, so it can differ row by
                    // row. Seisakusu uses the Seihin quantity digits, HachuTanka uses TankaKeta,
                    // and every other quantity column uses the Shizai quantity digits.
                    SetDigitFormat(context, record.SuryoKetaSeihin);
                }
                else if (context.Item.Name == "Hitsuyosu")//必要数
                {
                    SetDigitFormat(context, record.SuryoKetaShizai);
                }
                else if (context.Item.Name == "Hikiatesu")//引当数
                {
                    SetDigitFormat(context, record.SuryoKetaShizai);
                }
                else if (context.Item.Name == "Hachusu")//発注数
                {
                    SetDigitFormat(context, record.SuryoKetaShizai);
                }
                else if (context.Item.Name == "HachuTanka")//発注単価
                {
                    SetDigitFormat(context, record.TankaKeta);
                }
                else if (context.Item.Name == "Nyukasu")//入荷数
                {
                    SetDigitFormat(context, record.SuryoKetaShizai);
                }
                else if (context.Item.Name == "HachuZansu")//発注残数
                {
                    SetDigitFormat(context, record.SuryoKetaShizai);
                }
            }
        }

        /// <summary>
        /// データの出力時に呼び出される
        /// </summary> 
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Base print handling runs before the values below overwrite specific items.
            base.OnBeginItemPrint(context);

            // Only the first condition in the header list drives every choice in this method.
            var condition = (context.Header as List<BES3B00Condition>)[0];

            //ヘッダー部の印字制御
            if (context.Item.OutputClass == OutputClass.Header)
            {
                var record = context.Record as S3B00OutputEntity;
                // Key1Title joins the Key1 label, a full-width colon, and the current record's
                // Key1 code and name as formatted by EditCode.
                if (context.Item.Name == "Key1Title")
                {
                    // ２列目にキー１の区分名を定義する
                    context.Item.Value =
                    KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true)
                    + "："
                    + KomokuEdit.EditCode(condition.Key1, condition.SysInfo, record.Key1Code, record.Key1Mei1);
                }
                else if (context.Item.Name == "TitleOther")
                {
                    // For a Hinmei Key2, a set delivery range wins and is printed as a Noki range.
                    // If it is empty, the calculation range is printed with type Hachubi, or with
                    // type None when that range is empty too. Any other Key2 always prints the
                    // calculation range with type None. For example, Hinmei with both ranges set
                    // puts the Noki range here and the Hachubi range in TitleAnother.
                    if (condition.Key2 == KomokuID.Hinmei)
                    {
                        //品名の時はかんばん日付or納期により
                        if (condition.IsNokiDateEmpty)
                        {
                            if (condition.IsCalcDateEmpty)
                            {
                                context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.None,
                                                                                        condition.SysInfo.Nengo,
                                                                                        condition.CalcDateFrom,
                                                                                        condition.CalcDateTo);
                            }
                            else
                            {
                                context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Hachubi,
                                                                                        condition.SysInfo.Nengo,
                                                                                        condition.CalcDateFrom,
                                                                                        condition.CalcDateTo);
                            }
                        }
                        else
                        {
                            context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Noki,
                                                                                    condition.SysInfo.Nengo,
                                                                                    condition.NokiFrom,
                                                                                    condition.NokiTo);
                        }
                    }
                    else
                    {
                        //品名以外の時はかんばん日付
                        context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.None,
                                                                                condition.SysInfo.Nengo,
                                                                                condition.CalcDateFrom,
                                                                                condition.CalcDateTo);
                    }
                }
                else if (context.Item.Name == "TitleAnother")
                {
                    // TitleAnother always prints the calculation range as a Hachubi range. The
                    // layout editor hides this cell unless both ranges are set.
                    context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Hachubi,
                                                                            condition.SysInfo.Nengo,
                                                                            condition.CalcDateFrom,
                                                                            condition.CalcDateTo);
                }
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                //明細部の印字制御
                var record = context.Record as S3B00OutputEntity;
                //2行目の品名・品名コードに入る部分　&　日付範囲
                if (context.Item.Name == "Key2Title")
                {
                    // The Key2 heading is the Key2 code and name, prefixed with "■".
                    context.Item.Value = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, record.Key2Code, record.Key2Mei1);
                }
                else if (context.Item.Name == "Key2CodeMei1")
                {
                    context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, record.Key2Code, record.Key2Mei1);
                }
                else if (context.Item.Name == "TehaiNo")// [手配№]
                {
                    // TehaiNo is rewritten only on Key2 heading rows when Key2 is Hinmei. Other
                    // rows keep whatever value the base set.
                    if (condition.Key2 == KomokuID.Hinmei
                    && record.DataKubun == BES3B00.DataKubunType.Key2)
                    {
                        // The width uses the same 6-or-8 rule as the layout editor's TehaiNo
                        // column.
                        int tehaiNoketa = condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Rev4
                                                        ? 6
                                                        : 8;
                        // A composite format such as "{0,6}" right-aligns with spaces, so TehaiNo
                        // 123 under Rev4 prints as "[   123]".
                        context.Item.Value = "[" + String.Format("{0," + tehaiNoketa.ToString() + "}", record.TehaiNo) + "]";
                    }
                }
                else if (context.Item.Name == "Key3CodeMei1")
                {
                    //キー３コード名の切りかえ
                    if (condition.Key2 == KomokuID.Hinmei)
                    {
                        //キー３が資材の時
                        if (condition.IsScdSeihin == true)
                        {
                            //もし製品でもコードが入っていたら
                            //かんばんが製品の場合は、品名(製品)コード(資材)
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Shizai, condition.SysInfo, record.ShizaiCode, record.ShizaiMei);
                        }
                        else
                        {
                            //品名は名称のみ
                            context.Item.Value = record.ShizaiMei;
                        }
                    }
                    else
                    {
                        //キー３が製品の時
                        if (condition.IsScdShizai == true)
                        {
                            //もし資材でもコードが入っていたら
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Hinmei, condition.SysInfo, record.SeihinCode, record.SeihinMei);
                        }
                        else
                        {
                            //品名は名称のみ
                            context.Item.Value = record.SeihinMei;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// excelにデータを書き込むことができるようになったら呼び出される
        /// </summary> 
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Excel-only values are applied after base Excel handling.
            base.OnBeginItemExcel(context);

            if (context.Item.OutputClass == OutputClass.Header)
            {
                // The Shizai unit caption uses the same SysInfo.TaniMei as the print caption.
                if (context.Item.Name == "TaniShizaiCaption")
                {
                    var condition = context.Header as List<BES3B00Condition>;
                    context.Item.Value = condition[0].SysInfo.TaniMei;
                }
                else if (context.Item.Name == "Key1CodeCaption")
                {
                    var condition = context.Header as List<BES3B00Condition>;
                    // This calls the private overload that takes the whole condition, so a BikoEx
                    // Key1 gets a Seihin or Shizai suffix.
                    context.Item.Value = SetExcelKeyCodeCaption(condition[0], condition[0].SysInfo);
                }
                else if (context.Item.Name == "Key1Mei1Caption")
                {
                    var condition = context.Header as List<BES3B00Condition>;
                    context.Item.Value = SetExcelKeyMei1Caption(condition[0], condition[0].SysInfo);
                }
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                var condition = context.Header as List<BES3B00Condition>;
                var record = context.Record as S3B00OutputEntity;

                if (context.Item.Name == "DataKubun")
                {
                    // DataKubun and the three date fields are written as int casts instead of
                    // formatted text.
                    context.Item.Value = (int)record.DataKubun;
                }
                else if (context.Item.Name == "Tehaibi")
                {
                    context.Item.Value = (int)record.Tehaibi;
                }
                else if (context.Item.Name == "NokiSeihin")
                {
                    context.Item.Value = (int)record.NokiSeihin;
                }
                else if (context.Item.Name == "NokiShizai")
                {
                    context.Item.Value = (int)record.NokiShizai;
                }
                else if (context.Item.Name == "ShizaiMei")
                {
                    // When Shizai is Key2, the Shizai name column takes the Key2 name. Otherwise
                    // it takes the record's ShizaiMei.
                    if (condition[0].Key2 == KomokuID.Shizai)
                    {
                        context.Item.Value = record.Key2Mei1;
                    }
                    else
                    {
                        context.Item.Value = record.ShizaiMei;
                    }
                }
            }
        }

        /// <summary>
        /// レコードを出力する直前で呼び出される
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // No rows are inserted for Excel output.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            //次のパターンの時は行挿入
            var record = context.Record as S3B00OutputEntity;
            // A rule row is inserted before every Key1, Key2 and period total. It is a copy of the
            // current record whose RowType is RowKeisen.
            if (record.DataKubun == BES3B00.DataKubunType.TotalKey1
            || record.DataKubun == BES3B00.DataKubunType.TotalKey2
            || record.DataKubun == BES3B00.DataKubunType.TotalKikan)
            {
                InsertRow(new S3B00OutputEntity(record) { RowType = "RowKeisen" });
            }
        }

        /// <summary>
        /// レコードを出力した直後で呼び出される。
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            //次のパターンの時は行挿入
            var record = context.Record as S3B00OutputEntity;
            // PeekNextRecord yields null after the last record, so no blank row follows it.
            var peekRecord = context.PeekNextRecord() as S3B00OutputEntity;

            // A blank row is inserted after any record that is followed by a Key2 heading, which
            // separates one Key2 group from the next.
            if (peekRecord != null && peekRecord.DataKubun == BES3B00.DataKubunType.Key2)
            {
                //合計・明細行
                InsertRow(new S3B00OutputEntity(record) { RowType = "RowBlank" });
            }
        }

        /// <summary>
        /// 改ページをするかの判断をおこなう。
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages here.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            var record = context.Record as S3B00OutputEntity;
            var peekRecord = context.PeekNextRecord() as S3B00OutputEntity;

            if (record != null && peekRecord != null)
            {
                // A change of Key1Code breaks the page unless the next record is the period total.
                // For example, code A followed by an Item row with code B breaks, but A followed
                // by TotalKikan does not, so the period total stays on the same page.
                if (record.Key1Code != peekRecord.Key1Code
                 && peekRecord.DataKubun != BES3B00.DataKubunType.TotalKikan)
                {
                    //次行のKey1コードが違う かつ　合計(指定期間)じゃない
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region プロテクトメソッド

        /// <summary>
        /// excelのキーコードタイトル
        /// </summary>
        private string SetExcelKeyCodeCaption(BES3B00Condition condition, BESysInfo sysInfo)
        {
            // A BikoEx Key1 uses GetName with one argument, then adds "コード" and "(製品)" when Key2
            // is Hinmei, otherwise "(資材)". Every other key goes to the KomokuID override below.
            if (condition.Key1 == KomokuID.BikoEx)
            {
                return sysInfo.GetName(condition.Key1) + "コード" + (condition.Key2 == KomokuID.Hinmei ? "(製品)" : "(資材)");
            }
            else
            {
                // Passing a KomokuID selects the protected override, so the call does not recurse
                // into this method.
                return SetExcelKeyCodeCaption(condition.Key1, sysInfo);
            }
        }

        /// <summary>
        /// excelのキー名称タイトル
        /// </summary>
        private string SetExcelKeyMei1Caption(BES3B00Condition condition, BESysInfo sysInfo)
        {
            if (condition.Key1 == KomokuID.BikoEx)
            {
                return sysInfo.GetName(condition.Key1) + "名" + (condition.Key2 == KomokuID.Hinmei ? "(製品)" : "(資材)");
            }
            else
            {
                return SetExcelKeyMei1Caption(condition.Key1, sysInfo);
            }
        }

        /// <summary>
        /// excelのキーコードタイトル
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Every non-BikoEx code caption is GetName(key, false) followed by "コード".
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// excelのキー名称タイトル
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Every non-BikoEx name caption is GetName(key, false) followed by "名".
            return sysInfo.GetName(key, false) + "名";
        }

        /// <summary>
        /// excelのキー２名称タイトル
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Produces the same text as the Mei1 caption for the same key.
            return sysInfo.GetName(key, false) + "名";
        }
        #endregion
    }
}
