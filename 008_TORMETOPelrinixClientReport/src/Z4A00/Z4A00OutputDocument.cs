/*
 * Fills, hides and repeats the items of the Z4A00 report for printed and Excel output. For each
 * record, SetRowType resets the entity's AnyRowTypes list. For non-Excel output it then queues
 * RowDefault_Mei2 when IsHaveMei2Row finds content for a second line, and OnAfterRecordOutput
 * inserts one copy of the record for each queued type. The item hooks read the first element of
 * the header condition list and the current Z4A00OutputEntity. IsCancelItem decides which record
 * items are suppressed, and the rest of each hook sets captions, formatted codes and names, digit
 * formats or integer dates. Page breaks follow context.NextPage, but Excel output never breaks.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    /// <summary>
    /// 同時入力伝票一覧の印刷データのBeforeEventを実装します。
    /// </summary>
    internal class Z4A00OutputDocument : PelrinixReportOutputDocumentBase<BEZ4A00Condition>
    {
        #region アウトプット行定義
        /// <summary>
        /// アウトプットの印刷レイアウトで定義しているアウトプット行タイプです。
        /// </summary>
        protected static class Z4A00RowType
        {
            /// <summary>
            /// 通常行です。
            /// </summary>
            public const string RowDefault = "RowDefault";

            /// <summary>
            /// 明細２行です
            /// </summary>
            public const string RowDefault_Mei2 = "RowDefault_Mei2";
        }
        #endregion

        /// <summary>
        /// Z4A00OutputDocumentオブジェクトを初期化します。
        /// </summary>
        public Z4A00OutputDocument()
            : base()
        {
            ;
        }

        /// <summary>
        /// ブック単位あるいはシート単位の印刷開始時に発生します。<para>e.Documentの内容が処理対象となる。</para>
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Base page handling runs first, and the sheet name is assigned after it.
            base.OnBeginPage(context);

            // Only Excel output gets a sheet name here; for other output types the context is left
            // as the base call left it.
            if (context.OutputType == OutputType.Excel)
            {
                // A fixed sheet name is applied each time an Excel book or sheet begins.
                context.SheetName = "売上・仕入伝票一覧表";
            }
        }

        /// <summary>
        /// (OutputClass=Recordのアイテムによって定義される)アウトプット行のタイプを設定する
        /// </summary>
        /// <example>
        /// IPelrinixDocumentEventHandler.SetRowType の説明を参照してください。
        /// </example>
        protected override void SetRowType(DocumentContext context)
        {
            // The record is cast with as, so this hook depends on every output record being a
            // Z4A00OutputEntity; any other type would leave dataRow null, and the next line would
            // throw.
            Z4A00OutputEntity dataRow = context.Record as Z4A00OutputEntity;
            // Clearing first means row types from an earlier call on the same entity cannot pile
            // up and insert duplicate rows in OnAfterRecordOutput.
            dataRow.AnyRowTypes.Clear();
            // Every record starts as a RowDefault line; any extra line types are added to
            // AnyRowTypes and do not replace this type.
            dataRow.RowType = Z4A00RowType.RowDefault;

            // Excel output returns here with AnyRowTypes empty, so OnAfterRecordOutput inserts
            // nothing and each record stays a single row.
            if (context.OutputType == OutputType.Excel)
            {//帳票出力場合、行がなし
                return;
            }

            // The header is a list of conditions, and only its first element is used; an empty
            // list would make condition[0] throw.
            List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
            // outputData is the same record as dataRow. When IsHaveMei2Row finds any second-line
            // content, one RowDefault_Mei2 entry is queued, so a record gets at most one extra
            // line however many fields need it.
            Z4A00OutputEntity outputData = context.Record as Z4A00OutputEntity;
            //明細２
            if (IsHaveMei2Row(condition[0], outputData))
                dataRow.AnyRowTypes.Add(Z4A00RowType.RowDefault_Mei2);
        }


        /// <summary>
        /// レイアウト情報の定義に従い一覧表の印刷データを出力した直後に発生する
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // This runs after the record's own line is output and reads the types that SetRowType
            // queued for it.
            Z4A00OutputEntity dataRow = context.Record as Z4A00OutputEntity;

            // Each queued type becomes one inserted row. With RowDefault_Mei2 queued, the record
            // appears once as RowDefault and once more as RowDefault_Mei2; an empty list inserts
            // nothing.
            dataRow.AnyRowTypes.ForEach(type =>
            {
                // The copy gets the record's data through the Z4A00OutputEntity constructor and
                // has its own new AnyRowTypes list; RowType is the only value set differently. The
                // item hooks then use context.RowType to decide which of the two lines shows a
                // field.
                base.InsertRow(new Z4A00OutputEntity(dataRow) { RowType = type });
            });
        }

        /// <summary>
        /// アイテムタグの印刷直前に発生します。印刷不可はCancelをtrueとしてください。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // Base item handling runs first, so the checks below can still cancel an item or
            // replace its value.
            base.OnBeginItemCommon(context);

            //※OnBeginRow, OnEndRow のタイミングでは Cancel の値は反映されない
            //アイテム単位での event e.Cancel プロパティを変更し、帳票出力の制御を行なう
            if (!context.Item.Name.IsNullOrEmpty())
            {
                // Only record items are checked here; common and header items pass through
                // unchanged.
                if (context.Item.OutputClass == OutputClass.Record)
                {
                    // Only the first condition in the header list is used, as in SetRowType.
                    List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
                    Z4A00OutputEntity outputData = context.Record as Z4A00OutputEntity;


                    // IsCancelItem applies the per-row visibility rules. A cancelled item receives
                    // no value or digit format, because the method returns straight away.
                    if (this.IsCancelItem(context.Item.Name, outputData, condition[0]))
                    {
                        // Cancel is set on the item because, as the note above says, a cancel made
                        // at row begin or row end is not honoured.
                        context.Item.Cancel = true;
                        return;
                    }

                    //-----------------------------
                    //ObjectTag
                    //-----------------------------
                    //データ授受区分
                    if (context.Item.Name == "UriageShireKubun")
                    {
                        // The item value is the int form of UriageShireKubun, not the enum value
                        // itself.
                        context.Item.Value = ((int)outputData.UriageShireKubun);
                    }
                    //処理名
                    else if (context.Item.Name == "SyoriMei")
                    {
                        // Only DojiHeaderSyoriType.SiireUriage selects the first label; every
                        // other SyoriKubun value gets the second label.
                        context.Item.Value = (outputData.SyoriKubun == DojiHeaderSyoriType.SiireUriage) ? "仕入・売上" : "売上・仕入";
                    }


                    //------------------------
                    //単位（摘要区分ときによって、会社か得意先・仕入先の単位）
                    //------------------------
                    else if (context.Item.Name == "UriageTaniKubun")
                    {
                        // A row only reaches here when UriageMasterKubun is None, because
                        // IsCancelItem cancels UriageTaniKubun otherwise. The unit code is then
                        // turned into its display name using SysInfo.
                        if (outputData.UriageMasterKubun == MasterType.None)
                        {//得意先 or 会社から単位名称を取ってくる
                            context.Item.Value = KomokuEdit.GetTaniKubunMei(outputData.UriageTaniKubun, condition[0].SysInfo);
                        }
                    }
                    else if (context.Item.Name == "ShireTaniKubun")
                    {
                        // This mirrors the UriageTaniKubun branch; IsCancelItem has already
                        // cancelled ShireTaniKubun unless ShireMasterKubun is None.
                        if (outputData.ShireMasterKubun == MasterType.None)
                        {//仕入先 or 会社から単位名称を取ってくる
                            context.Item.Value = KomokuEdit.GetTaniKubunMei(outputData.ShireTaniKubun, condition[0].SysInfo);
                        }
                    }

                    //------------
                    //入数・数量など、摘要区分がとき
                    //------------
                    else if (context.Item.Name == "UriageIrisu")
                    {
                        // Each quantity item passes the record's matching …Keta value to
                        // SetDigitFormat, so the same column can be formatted differently from row
                        // to row.
                        this.SetDigitFormat(context, outputData.UriageIrisuKeta);
                    }
                    else if (context.Item.Name == "ShireIrisu")
                    {
                        this.SetDigitFormat(context, outputData.ShireIrisuKeta);
                    }
                    else if (context.Item.Name == "UriageHakosu")
                    {
                        this.SetDigitFormat(context, outputData.UriageHakosuKeta);
                    }
                    else if (context.Item.Name == "ShireHakosu")
                    {
                        this.SetDigitFormat(context, outputData.ShireHakosuKeta);
                    }
                    else if (context.Item.Name == "UriageSuryo")
                    {
                        this.SetDigitFormat(context, outputData.UriageSuryoKeta);
                    }
                    else if (context.Item.Name == "ShireSuryo")
                    {
                        this.SetDigitFormat(context, outputData.ShireSuryoKeta);
                    }
                    else if (context.Item.Name == "UriageTaniKubun1Suryo")
                    {
                        this.SetDigitFormat(context, outputData.UriageTaniKubun1SuryoKeta);
                    }
                    else if (context.Item.Name == "ShireTaniKubun1Suryo")
                    {
                        this.SetDigitFormat(context, outputData.ShireTaniKubun1SuryoKeta);
                    }
                    else if (context.Item.Name == "UriageTanka"
                          || context.Item.Name == "GenTanka"
                          || context.Item.Name == "BaiTanka"
                     )
                    {
                        // UriageTanka, GenTanka and BaiTanka all take UriageTankaKeta, so within
                        // one row the three share a format.
                        this.SetDigitFormat(context, outputData.UriageTankaKeta);
                    }
                    else if (context.Item.Name == "ShireTanka")
                    {
                        // ShireTanka uses its own ShireTankaKeta, independent of the Uriage-side
                        // prices.
                        this.SetDigitFormat(context, outputData.ShireTankaKeta);
                    }
                }
            }
        }

        /// <summary>
        /// アイテムタグの印刷ページにおいて印刷の直前に発生します。印刷不可はCancelをtrueとしてください。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Base print handling runs first. Common items get their captions from SysInfo, and
            // record items get their code and name text.
            base.OnBeginItemPrint(context);

            //※OnBeginRow, OnEndRow のタイミングでは Cancel の値は反映されない
            //アイテム単位での event e.Cancel プロパティを変更し、帳票出力の制御を行なう
            if (!context.Item.Name.IsNullOrEmpty())
            {
                // Common items are captions built from the SysInfo of the first condition, so they
                // change with system settings and not with the record.
                if (context.Item.OutputClass == OutputClass.Common)
                {//自システムの可変列のヘッダ部を取得し、帳票に反映する
                    List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
                    //--------------------
                    //各科目項目見出し
                    //--------------------
                    if (context.Item.Name == "UriageNo2Caption")
                    {
                        context.Item.Value = condition[0].SysInfo.UriageNo2Mei;
                    }
                    else if (context.Item.Name == "ShireNo2Caption")
                    {
                        context.Item.Value = condition[0].SysInfo.ShireNo2Mei;
                    }
                    else if (context.Item.Name == "ProCodeCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.ProjectMei;
                    }
                    else if (context.Item.Name == "UriageTaniKubun1Caption")
                    {
                        // The caption is a fixed prefix joined directly to SysInfo.TaniKubun1Mei
                        // with no separator; the Excel hook uses different item names for these
                        // captions.
                        context.Item.Value = "売上" + condition[0].SysInfo.TaniKubun1Mei;
                    }
                    else if (context.Item.Name == "ShireTaniKubun1Caption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.TaniKubun1Mei;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    //帳票出力で出力値を調整したい場合は、下記の様に処理を記述してください。
                    List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
                    // The same record entity that SetRowType and IsCancelItem saw; inserted
                    // RowDefault_Mei2 copies also come through here.
                    Z4A00OutputEntity outputData = context.Record as Z4A00OutputEntity;
                    //--------------------
                    //編集処理
                    //--------------------
                    //得意先１
                    if (context.Item.Name == "Tokuisaki1")
                    {
                        // Tokuisaki1 has four outcomes. With IsTokuisakiCode off, only a name is
                        // shown: TokuisakiMei1, or TokuisakiMei2 when Mei1 is empty. With it on,
                        // the code alone is shown when IsTokuisakiMei is off; otherwise the code
                        // plus Mei1, falling back to Mei2.
                        if (condition[0].IsTokuisakiCode)
                        {
                            if (!condition[0].IsTokuisakiMei)
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.TokuisakiCode);
                            }
                            else if (!string.IsNullOrEmpty(outputData.TokuisakiMei1))
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.TokuisakiCode, outputData.TokuisakiMei1);
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.TokuisakiCode, outputData.TokuisakiMei2);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(outputData.TokuisakiMei1))
                                context.Item.Value = outputData.TokuisakiMei1;
                            else
                                context.Item.Value = outputData.TokuisakiMei2;
                        }
                    }
                    //得意先2
                    else if (context.Item.Name == "TokuisakiMei2")
                    {
                        // The second name item is cancelled unless both name parts are filled.
                        // When either part is empty, Tokuisaki1 already shows whichever part
                        // exists.
                        if (string.IsNullOrEmpty(outputData.TokuisakiMei1) || string.IsNullOrEmpty(outputData.TokuisakiMei2))
                        {//使用方法が廃したので、出力しない
                            context.Item.Cancel = true;
                            return;
                        }

                        // When IsTokuisakiCode is off, no value is assigned here, and the item
                        // keeps the value it already had.
                        if (condition[0].IsTokuisakiCode)
                        {
                            // Mei2 is indented by TokuisakiKeta + 2 spaces; for example,
                            // TokuisakiKeta 6 gives 8 leading spaces before the name.
                            context.Item.Value = (String.Empty.PadLeft(condition[0].SysInfo.TokuisakiKeta + 2)) + outputData.TokuisakiMei2;
                        }
                    }
                    //仕入先１
                    else if (context.Item.Name == "Shiresaki1")
                    {
                        // This follows the same four-way code and name choice as Tokuisaki1, using
                        // the Shiresaki flags, KomokuID.Shiresaki and the Shiresaki names.
                        if (condition[0].IsShiresakiCode)
                        {
                            if (!condition[0].IsShiresakiMei)
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiresaki, condition[0].SysInfo, outputData.ShiresakiCode);
                            }
                            else if (!string.IsNullOrEmpty(outputData.ShiresakiMei1))
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiresaki, condition[0].SysInfo, outputData.ShiresakiCode, outputData.ShiresakiMei1);
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiresaki, condition[0].SysInfo, outputData.ShiresakiCode, outputData.ShiresakiMei2);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(outputData.ShiresakiMei1))
                                context.Item.Value = outputData.ShiresakiMei1;
                            else
                                context.Item.Value = outputData.ShiresakiMei2;
                        }
                    }
                    //仕入先名称２
                    else if (context.Item.Name == "ShiresakiMei2")
                    {
                        // As for TokuisakiMei2, the item is cancelled unless both ShiresakiMei1
                        // and ShiresakiMei2 are non-empty.
                        if (string.IsNullOrEmpty(outputData.ShiresakiMei1) || string.IsNullOrEmpty(outputData.ShiresakiMei2))
                        {//使用方法が廃したので、出力しない
                            context.Item.Cancel = true;
                            return;
                        }
                        if (condition[0].IsShiresakiCode)
                        {
                            // The indent uses ShireKeta + 2; for example, ShireKeta 5 gives 7
                            // spaces before ShiresakiMei2.
                            context.Item.Value = (String.Empty.PadLeft(condition[0].SysInfo.ShireKeta + 2)) + outputData.ShiresakiMei2;
                        }
                    }
                    //請求先
                    else if (context.Item.Name == "Seikyusaki1")
                    {
                        // An empty SeikyusakiCode blanks the item before any code or name
                        // formatting is tried, so the names are ignored in that case.
                        if (string.IsNullOrEmpty(outputData.SeikyusakiCode))
                        {//請求先が無い場合、空欄にする
                            context.Item.Value = string.Empty;
                        }
                        else
                        {
                            // With a code present, this uses the same four-way choice as
                            // Tokuisaki1, driven by IsSeikyusakiCode and IsSeikyusakiMei.
                            if (condition[0].IsSeikyusakiCode)
                            {
                                if (!condition[0].IsSeikyusakiMei)
                                {
                                    // Seikyusaki codes are formatted with KomokuID.Tokuisaki, so
                                    // they follow the Tokuisaki code settings.
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.SeikyusakiCode);
                                }
                                else if (!string.IsNullOrEmpty(outputData.SeikyusakiMei1))
                                {
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.SeikyusakiCode, outputData.SeikyusakiMei1);
                                }
                                else
                                {
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, condition[0].SysInfo, outputData.SeikyusakiCode, outputData.SeikyusakiMei2);
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(outputData.SeikyusakiMei1))
                                    context.Item.Value = outputData.SeikyusakiMei1;
                                else
                                    context.Item.Value = outputData.SeikyusakiMei2;
                            }
                        }
                    }
                    //請求先名称２
                    else if (context.Item.Name == "SeikyusakiMei2")
                    {
                        // The item is cancelled unless both SeikyusakiMei1 and SeikyusakiMei2 are
                        // non-empty.
                        if (string.IsNullOrEmpty(outputData.SeikyusakiMei1) || string.IsNullOrEmpty(outputData.SeikyusakiMei2))
                        {//使用方法が廃したので、出力しない
                            context.Item.Cancel = true;
                            return;
                        }
                        if (condition[0].IsSeikyusakiCode)
                        {
                            // The indent uses TokuisakiKeta, matching the Tokuisaki-style code
                            // formatting that Seikyusaki1 uses.
                            context.Item.Value = (String.Empty.PadLeft(condition[0].SysInfo.TokuisakiKeta + 2)) + outputData.SeikyusakiMei2;
                        }
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        // SyohinMei2 is kept on exactly one of the two row types. It shows on the
                        // RowDefault_Mei2 line when IsHaveColumnAfterSyohinCode holds, and on the
                        // RowDefault line when it does not.
                        if ((Z4A00Tools.IsHaveColumnAfterSyohinCode(condition[0]) && context.RowType == Z4A00RowType.RowDefault)
                            || (!Z4A00Tools.IsHaveColumnAfterSyohinCode(condition[0]) && context.RowType == Z4A00RowType.RowDefault_Mei2))
                        {
                            context.Item.Cancel = true;
                        }
                        // There is no return after Cancel here, so the value is assigned in every
                        // case: SyohinMei2 passed through GetDisplayDigitText with
                        // SyohinMei2DisplayDigits.
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(outputData.SyohinMei2, condition[0].SyohinMei2DisplayDigits);
                    }
                }
            }
        }
        /// <summary>
        /// アイテムタグの印刷ページにおいて印刷の直前に発生します。印刷不可はCancelをtrueとしてください。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Base Excel handling runs first. Excel captions and date values are set below by item
            // name.
            base.OnBeginItemExcel(context);

            //※OnBeginRow, OnEndRow のタイミングでは Cancel の値は反映されない
            //アイテム単位での event e.Cancel プロパティを変更し、帳票出力の制御を行なう

            //アイテム単位での event e.Cancel プロパティを変更し、帳票出力の制御を行なう
            if (!context.Item.Name.IsNullOrEmpty())
            {
                // Excel caption items have their own names. Each caption is a fixed prefix plus a
                // SysInfo name; only the No2 and ProCode captions put a space after the prefix.
                if (context.Item.OutputClass == OutputClass.Common)
                {//自システムの可変列のヘッダ部を取得し、帳票に反映する
                    List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
                    //--------------------
                    //各科目項目見出し
                    //--------------------
                    //各科目項目見出し
                    if (context.Item.Name == "UriageNo2Caption")
                    {
                        // For example, a UriageNo2Mei value N gives the prefix, one space, then N.
                        context.Item.Value = "売上 " + condition[0].SysInfo.UriageNo2Mei;
                    }
                    else if (context.Item.Name == "ShireNo2Caption")
                    {
                        context.Item.Value = "仕入 " + condition[0].SysInfo.ShireNo2Mei;
                    }
                    else if (context.Item.Name == "UriageProCodeCaption")
                    {
                        // The Uriage and Shire ProCode captions both use SysInfo.ProjectMei and
                        // differ only in their prefix.
                        context.Item.Value = "売上 " + condition[0].SysInfo.ProjectMei;
                    }
                    else if (context.Item.Name == "ShireProCodeCaption")
                    {
                        context.Item.Value = "仕入 " + condition[0].SysInfo.ProjectMei;
                    }
                    else if (context.Item.Name == "UriageIrisuCaption")
                    {
                        context.Item.Value = "売上" + condition[0].SysInfo.IrisuMei;
                    }
                    else if (context.Item.Name == "ShireIrisuCaption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.IrisuMei;
                    }
                    else if (context.Item.Name == "UriageHakosuCaption")
                    {
                        context.Item.Value = "売上" + condition[0].SysInfo.HakosuMei;
                    }
                    else if (context.Item.Name == "ShireHakosuCaption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.HakosuMei;
                    }
                    else if (context.Item.Name == "UriageTaniCaption")
                    {
                        context.Item.Value = "売上" + condition[0].SysInfo.TaniMei;
                    }
                    else if (context.Item.Name == "ShireTaniCaption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.TaniMei;
                    }
                    else if (context.Item.Name == "UriageTaniKubun1SuryoCaption")
                    {
                        // This caption has three parts: the prefix, SysInfo.TaniKubun1Mei, then a
                        // fixed suffix, with no separators.
                        context.Item.Value = "売上" + condition[0].SysInfo.TaniKubun1Mei + "数量";
                    }
                    else if (context.Item.Name == "ShireTaniKubun1SuryoCaption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.TaniKubun1Mei + "数量";
                    }
                    else if (context.Item.Name == "UriageTaniKubun1TaniCaption")
                    {
                        // This caption is the prefix followed directly by SysInfo.TaniKubun1Mei
                        // and then SysInfo.TaniMei.
                        context.Item.Value = "売上" + condition[0].SysInfo.TaniKubun1Mei + condition[0].SysInfo.TaniMei;
                    }
                    else if (context.Item.Name == "ShireTaniKubun1TaniCaption")
                    {
                        context.Item.Value = "仕入" + condition[0].SysInfo.TaniKubun1Mei + condition[0].SysInfo.TaniMei;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    // Record items in Excel output only get int conversions of date fields; all
                    // other record items keep the values set by earlier hooks.
                    List<BEZ4A00Condition> condition = context.Header as List<BEZ4A00Condition>;
                    Z4A00OutputEntity outputData = context.Record as Z4A00OutputEntity;

                    //--------------------
                    //日付
                    //--------------------
                    if (context.Item.Name == "Uriagebi")
                    {
                        // Uriagebi is written as an int value rather than its own type; the
                        // printed-output hook leaves this item alone.
                        context.Item.Value = (int)outputData.Uriagebi;

                    }
                    else if (context.Item.Name == "Shirebi")
                    {
                        // Shirebi gets the same int conversion as Uriagebi.
                        context.Item.Value = (int)outputData.Shirebi;
                    }
                    //--------------------
                    //日付
                    //--------------------
                    else if (context.Item.Name == "UriageLotLimit")
                    {
                        // The lot limit dates are converted to int in the same way as the slip
                        // dates.
                        context.Item.Value = (int)outputData.UriageLotLimit;
                    }
                    else if (context.Item.Name == "ShireLotLimit")
                    {
                        context.Item.Value = (int)outputData.ShireLotLimit;
                    }
                }
            }
        }

        /// <summary>
        /// 改ページするか否かを決定する条件を記述します。改ページをする場合にはtrueを返します
        /// </summary>
        /// <param name="context"></param>
        protected override sealed bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never requests a new page, whatever NextPage says.
            if (context.OutputType == OutputType.Excel)
                return false;

            // For all other output types, the decision is taken directly from context.NextPage.
            if (context.NextPage)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true when at least one field needs the second line. This happens when SyohinMei2
        /// is enabled and non-empty, IsHaveColumnAfterSyohinCode holds and details are output; or
        /// when any of the three name pairs is enabled, both its parts are filled and IsCancelItem
        /// would not hide its Mei2 item. For example, a row with both Tokuisaki names filled,
        /// IsTokuisakiMei set and the Uriage header shown qualifies.
        /// </summary>
        private bool IsHaveMei2Row(BEZ4A00Condition condition, BEZ4A00 dataRow)
        {
            // The SyohinMei2 test matches OnBeginItemPrint, which shows SyohinMei2 on the Mei2
            // line only when IsHaveColumnAfterSyohinCode holds.
            if ((condition.IsSyohinMei2 && !string.IsNullOrEmpty(dataRow.SyohinMei2) && Z4A00Tools.IsHaveColumnAfterSyohinCode(condition) && condition.IsOutputDetail)
                || (condition.IsTokuisakiMei && !string.IsNullOrEmpty(dataRow.TokuisakiMei1) && !string.IsNullOrEmpty(dataRow.TokuisakiMei2) && !IsCancelItem("TokuisakiMei2", dataRow, condition))
                || (condition.IsShiresakiMei && !string.IsNullOrEmpty(dataRow.ShiresakiMei1) && !string.IsNullOrEmpty(dataRow.ShiresakiMei2) && !IsCancelItem("ShiresakiMei2", dataRow, condition))
                || (condition.IsSeikyusakiMei && !string.IsNullOrEmpty(dataRow.SeikyusakiMei1) && !string.IsNullOrEmpty(dataRow.SeikyusakiMei2) && !IsCancelItem("SeikyusakiMei2", dataRow, condition)))
                return true;

            // When no field qualifies, no RowDefault_Mei2 copy is queued for the record.
            return false;
        }

        /// <summary>
        /// Returns true when the current record should hide the named item. Names are grouped in
        /// one else-if chain, so each name matches at most one group, and names in no group are
        /// never hidden. Within a group, the first rule that matches returns true.
        /// </summary>
        private bool IsCancelItem(string itemName, BEZ4A00 dataRow, BEZ4A00Condition condition)
        {
            #region 伝票転記単位
            // These items appear only on the record that has IsFirstMeisai set; every later record
            // leaves them empty.
            if (itemName == "SyoriMei"
                || itemName == "DenpyoNo"
                || itemName == "UriageMaisu"
                || itemName == "ShireMaisu"
                || itemName == "UriageKingakuZeikomi"
                || itemName == "ShireKingakuZeikomi"
                || itemName == "Fusen")
            {
                if (!dataRow.IsFirstMeisai)
                {//伝票ごとの最初の明細だけ出力する項目
                    return true;
                }
            }
            #region ヘッダー
            else if (itemName == "Uriagebi"
                || itemName == "UriageNo"
                || itemName == "TokuisakiCode"
                || itemName == "Tokuisaki1"
                || itemName == "TokuisakiMei"
                || itemName == "TokuisakiMei2"
                || itemName == "SeikyusakiCode"
                || itemName == "Seikyusaki1"
                || itemName == "SeikyusakiMei"
                || itemName == "SeikyusakiMei2"
                || itemName == "BunruiCode"
                || itemName == "DenpyoKubun"
                || itemName == "ChokusosakiCode"
                || itemName == "UriageNo2"
                || itemName == "UriageTantosyaCode"
                || itemName == "UriageBumonCode"
                || itemName == "UriageTekiyoMei"
                || itemName == "UriageProCode")
            {
                // Uriage-side header fields, including the Tokuisaki and Seikyusaki code and name
                // items, are hidden whenever IsShowUriageHeaderKomoku is false for this row and
                // condition.
                if (!Z4A00Tools.IsShowUriageHeaderKomoku(dataRow, condition))
                {//売上科目項目ではないの場合、印字しない
                    return true;
                }
            }
            else if (itemName == "Shirebi"
                || itemName == "ShireNo"
                || itemName == "ShiresakiCode"
                || itemName == "Shiresaki1"
                || itemName == "ShiresakiMei"
                || itemName == "ShiresakiMei2"
                || itemName == "ShireNo2"
                || itemName == "ShireTantosyaCode"
                || itemName == "ShireBumonCode"
                || itemName == "ShireTekiyoMei"
                || itemName == "ShireProCode")
            {
                // Shire-side header fields, including the Shiresaki items, are hidden whenever
                // IsShowShireHeaderKomoku is false.
                if (!Z4A00Tools.IsShowShireHeaderKomoku(dataRow, condition))
                {//仕入科目項目ではないの場合、印字しない
                    return true;
                }
            }
            #endregion
            #endregion
            #region 商品単位
            else if (itemName == "KikakuKataban"
                || itemName == "Color"
                || itemName == "Size")
            {
                // These items are hidden for Item, Mikakutei and Komokuryokyu rows, and for Joho
                // rows only when Suryo is zero. A Joho row with Suryo 3 keeps them, as does any
                // other MasterKubun value.
                if (dataRow.MasterKubun == MasterType.Item
                    || dataRow.MasterKubun == MasterType.Mikakutei
                    || dataRow.MasterKubun == MasterType.Komokuryokyu
                    || (dataRow.MasterKubun == MasterType.Joho && (dataRow.Suryo == System.Decimal.Zero)))
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            else if (itemName == "UriageIrisu"
                || itemName == "UriageHakosu"
                || itemName == "UriageTaniKubun1Suryo"
                || itemName == "UriageTaniKubun1Tani")
            {
                // This is the same rule as the group above, but it tests UriageMasterKubun and
                // UriageSuryo.
                if (dataRow.UriageMasterKubun == MasterType.Item
                    || dataRow.UriageMasterKubun == MasterType.Mikakutei
                    || dataRow.UriageMasterKubun == MasterType.Komokuryokyu
                    || (dataRow.UriageMasterKubun == MasterType.Joho && (dataRow.UriageSuryo == System.Decimal.Zero)))
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            else if (itemName == "ShireIrisu"
                || itemName == "ShireHakosu"
                || itemName == "ShireTaniKubun1Suryo"
                || itemName == "ShireTaniKubun1Tani")
            {
                // This is the same rule as the group above, but it tests ShireMasterKubun and
                // ShireSuryo.
                if (dataRow.ShireMasterKubun == MasterType.Item
                    || dataRow.ShireMasterKubun == MasterType.Mikakutei
                    || dataRow.ShireMasterKubun == MasterType.Komokuryokyu
                    || (dataRow.ShireMasterKubun == MasterType.Joho && (dataRow.ShireSuryo == System.Decimal.Zero)))
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            #endregion
            #region 商品科目項目
            else if (itemName == "SokoCode"
                || itemName == "SyohinKomoku1"
                || itemName == "SyohinKomoku2"
                || itemName == "SyohinKomoku3")
            {
                // These items print only when MasterKubun is None; any other value hides them.
                if (dataRow.MasterKubun != MasterType.None)
                {//得意先下代と違って、商品から、倉庫、取寄商品の場合、印字しない
                    return true;
                }
            }
            else if (itemName == "UriageLotNo"
                || itemName == "UriageLotLimit"
                || itemName == "UriageTanka"
                || itemName == "GenTanka"
                || itemName == "BaiTanka")
            {
                // The Uriage lot and price items print only when UriageMasterKubun is None.
                if (dataRow.UriageMasterKubun != MasterType.None)
                {//得意先下代と違って、商品から、倉庫、取寄商品の場合、印字しない
                    return true;
                }
            }
            else if (itemName == "ShireLotNo"
              || itemName == "ShireLotLimit"
              || itemName == "ShireTanka")
            {
                // The Shire lot and price items print only when ShireMasterKubun is None.
                if (dataRow.ShireMasterKubun != MasterType.None)
                {//得意先下代と違って、商品から、倉庫、取寄商品の場合、印字しない
                    return true;
                }
            }
            #endregion
            #region 科目項目
            else if (itemName == "UriageTaniKubun"
                || itemName == "UriageKomoku1"
                || itemName == "UriageKomoku2"
                || itemName == "UriageKomoku3")
            {
                // Two separate rules apply: a ShireOnly row hides these items, and so does any
                // UriageMasterKubun other than None.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.UriageMasterKubun != MasterType.None)
                {//得意先下代と違って、商品から、倉庫、取寄商品の場合、印字しない
                    return true;
                }
            }
            else if (itemName == "ShireTaniKubun"
                || itemName == "ShireKomoku1"
                || itemName == "ShireKomoku2"
                || itemName == "ShireKomoku3")
            {
                // This mirrors the Uriage group: an UriageOnly row hides these items, and so does
                // any ShireMasterKubun other than None.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.UriageOnly)
                {//仕入行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.ShireMasterKubun != MasterType.None)
                {//得意先下代と違って、商品から、倉庫、取寄商品の場合、印字しない
                    return true;
                }
            }
            #endregion
            #region 数量項目
            else if (itemName == "UriageSuryo"
                || itemName == "UriageTani")
            {
                // This matches the Irisu rule except that Komokuryokyu is not listed, so
                // Komokuryokyu rows still show UriageSuryo and UriageTani.
                if (dataRow.UriageMasterKubun == MasterType.Item
                    || dataRow.UriageMasterKubun == MasterType.Mikakutei
                    || (dataRow.UriageMasterKubun == MasterType.Joho && (dataRow.UriageSuryo == System.Decimal.Zero)))
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            else if (itemName == "ShireSuryo"
                || itemName == "ShireTani")
            {
                // This mirrors the UriageSuryo rule on the Shire side; Komokuryokyu rows keep
                // ShireSuryo and ShireTani.
                if (dataRow.ShireMasterKubun == MasterType.Item
                    || dataRow.ShireMasterKubun == MasterType.Mikakutei
                    || (dataRow.ShireMasterKubun == MasterType.Joho && (dataRow.ShireSuryo == System.Decimal.Zero)))
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            #endregion
            #region 金額系
            else if (itemName == "UriageKingaku"
                || itemName == "UriageBiko")
            {
                // ShireOnly rows and Joho rows hide these items; every other Uriage master kind
                // shows them.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.UriageMasterKubun == MasterType.Joho)
                {//補助項目登録区分に情報行の場合、印字しない
                    return true;
                }
            }
            else if (itemName == "ShireKingaku"
                || itemName == "ShireBiko")
            {
                // UriageOnly rows and Joho rows hide the Shire amount and note.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.UriageOnly)
                {//仕入行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.ShireMasterKubun == MasterType.Joho)
                {//補助項目登録区分に情報行の場合、印字しない
                    return true;
                }
            }
            else if (itemName == "Genka")
            {
                // Genka is hidden for ShireOnly rows and for Mikakutei, Komokuryokyu and Joho
                // rows.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.UriageMasterKubun == MasterType.Mikakutei
                   || dataRow.UriageMasterKubun == MasterType.Komokuryokyu
                   || dataRow.UriageMasterKubun == MasterType.Joho)
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            else if (itemName == "Ararieki")
            {
                // Unlike Genka, Komokuryokyu is not excluded here, so a Komokuryokyu row shows
                // Ararieki but not Genka.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.UriageMasterKubun == MasterType.Mikakutei
                   || dataRow.UriageMasterKubun == MasterType.Joho)
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
            }
            else if (itemName == "RiekiRitsu")
            {
                // RiekiRitsu has the strictest rules: the master-kind checks match Genka, and
                // value checks follow.
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                if (dataRow.UriageMasterKubun == MasterType.Mikakutei
                   || dataRow.UriageMasterKubun == MasterType.Komokuryokyu
                   || dataRow.UriageMasterKubun == MasterType.Joho)
                {//補助項目登録区分に含まない場合、印字しない
                    return true;
                }
                // A zero JunUriageKingaku hides the item, and so does an UriageKu of
                // KurikaesiCancel.
                if (dataRow.JunUriageKingaku == 0
                    || dataRow.UriageKu == Ku.KurikaesiCancel)
                {//繰り返し分は摘要区分も調べますので。
                    return true;
                }
                //赤黒伝票で、元の入力により利益率が計算されない
                //元データの明細にちゃんと純売上があるけど、赤伝票はなしなので
                if (dataRow.Ararieki > 0 && dataRow.JunUriageKingaku < 0)
                {
                    return true;
                }
            }
            else if (itemName == "BaikaKingaku")
            {
                if (dataRow.UriageShireKubun == DojiDetailSyoriType.ShireOnly)
                {//売上行じゃない場合、印字しない
                    return true;
                }
                // Only Komokuryokyu and Joho are excluded, so Mikakutei rows still show
                // BaikaKingaku, unlike Genka.
                if (dataRow.UriageMasterKubun == MasterType.Komokuryokyu
                || dataRow.UriageMasterKubun == MasterType.Joho)
                {//補助項目登録区分に科目の見出 or 情報行の場合、印字しない
                    return true;
                }
            }
            #endregion
            // Reached when no group matched or when every rule in the matched group passed; the
            // item is shown.
            return false;
        }
    }
}
