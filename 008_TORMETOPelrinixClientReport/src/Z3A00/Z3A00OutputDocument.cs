/*
 * Builds the Juchu/Hachu voucher list for print, PDF or Excel on top of
 * PelrinixReportOutputDocumentBase. It reads the search condition from element 0 of the
 * List<BEZ3A00Condition> in context.Header and treats each record as a Z3A00OutputEntity.
 * SetRowType gives every record RowDefault and, for non-Excel output, may queue RowDefault_Mei2 in
 * AnyRowTypes. OnAfterRecordOutput then inserts one copy of the record per queued type, which
 * produces a second detail line. The item events cancel cells through IsCancelItem and the
 * Z3A00Tools predicates, or fill in captions, code-and-name text and digit formats. Excel output
 * gets a fixed sheet name and never breaks pages.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    /// <summary>
    /// 受注・発注伝票一覧表出力ドキュメントクラス
    /// </summary>
    /// <remarks>
    /// 受注・発注伝票一覧表出力ドキュメントです。
    /// </remarks>
    internal class Z3A00OutputDocument : PelrinixReportOutputDocumentBase<BEZ3A00Condition>
    {
        /// <summary>
        /// 行タイプ名定義
        /// </summary>
        /// <remarks>
        /// 行タイプ名の宣言クラスです。
        /// </remarks>
        protected static class Z3A00RowType
        {
            /// <summary>
            /// Row type of the main line that every record gets in SetRowType, Excel included.
            /// </summary>
            public const string RowDefault = "RowDefault";
            /// <summary>
            /// Extra row type that SetRowType queues when IsHaveMei2Row finds second-line content;
            /// OnBeginItemPrint compares context.RowType against it to decide which line shows
            /// SyohinMei2.
            /// </summary>
            public const string RowDefault_Mei2 = "RowDefault_Mei2";
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <remarks>
        /// オブジェクトの初期化を行います。
        /// </remarks>
        public Z3A00OutputDocument()
        {
        }

        /// <summary>
        /// 改ページ開始
        /// </summary>
        /// <remarks>
        /// 改ページしたタイミングで呼び出されます。
        /// 改ページ処理を行います。
        /// </remarks>
        protected override void OnBeginPage(DocumentContext context)
        {
            // 親クラスの処理
            base.OnBeginPage(context);

            //Excelの場合
            if (context.OutputType == OutputType.Excel)
            {
                // On every page start, Excel output takes this fixed sheet name; other output
                // types keep what the base set.
                context.SheetName = "受注・発注伝票一覧表";
            }
        }

        /// <summary>
        /// 行タイプ設定イベント
        /// </summary>
        /// <remarks>
        /// Entity固有の帳票行タイプ設定処理を記述します
        /// </remarks>
        protected override void SetRowType(DocumentContext context)
        {
            // row here and dataRow below are the same context.Record cast twice. Clearing its
            // AnyRowTypes first means a repeated call for the same record cannot queue
            // RowDefault_Mei2 twice, which would make OnAfterRecordOutput insert duplicate second
            // lines.
            var row = (Z3A00OutputEntity)context.Record;

            //前回の任意行タイプをクリアしておく
            row.AnyRowTypes.Clear();

            row.RowType = Z3A00RowType.RowDefault;

            //Excelの場合
            if (context.OutputType == OutputType.Excel)
            {
                // Returning here leaves AnyRowTypes empty, so Excel output never gets the second
                // detail line and only the RowDefault row is written.
                return;
            }

            // Header must be a non-empty List<BEZ3A00Condition>; only element 0 is read here and
            // in every other handler, and an empty list throws ArgumentOutOfRangeException.
            var cond = (List<BEZ3A00Condition>)context.Header;
            var dataRow = (Z3A00OutputEntity)context.Record;

            //第2明細行がある場合は第2明細行を出力する
            if (IsHaveMei2Row(cond[0], dataRow))
            {
                // Only one extra type is ever queued per record, even when several of
                // IsHaveMei2Row's cases apply, so a record gets at most one second line.
                dataRow.AnyRowTypes.Add(Z3A00RowType.RowDefault_Mei2);
            }
        }

        /// <summary>
        /// Runs after a record's own line has been output. Each queued type in AnyRowTypes becomes
        /// one more row: a new Z3A00OutputEntity built from the record through its copy
        /// constructor, with RowType set to that type. An empty list inserts nothing; SetRowType
        /// leaves the list empty for Excel and for records with no second-line content.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            var dataRow = (Z3A00OutputEntity)context.Record;

            //任意のタイプを出力する
            dataRow.AnyRowTypes.ForEach(
                type =>
                {
                    //振り分けタイプをセットして再度出力する
                    var entity = new Z3A00OutputEntity(dataRow) { RowType = type };
                    // The inserted copy differs from the main line through its RowType; the
                    // SyohinMei2 branch in OnBeginItemPrint relies on that difference to put the
                    // name on only one of the two lines.
                    base.InsertRow(entity);
                });
        }

        /// <summary>
        /// 項目出力イベント(全体共通)
        /// </summary>
        /// <remarks>
        /// 帳票全体で共通する印字属性/セルの出力値編集処理を記述します。
        /// </remarks>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base formatting runs first, so any assignment below overrides it. Only named
            // items of the Detail class are handled; header items and unnamed items keep the base
            // result.
            base.OnBeginItemCommon(context);

            if ((PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false) &&
                (context.Item.OutputClass == OutputClass.Detail))
            {
                var cond = (List<BEZ3A00Condition>)context.Header;
                var dataRow = (Z3A00OutputEntity)context.Record;

                //空欄判定を行う項目をキャンセルするかどうか
                if (IsCancelItem(context.Item.Name, dataRow, cond[0]) == true)
                {
                    // A cancelled item gets no further handling. The return also skips the
                    // formatting branches below, so a hidden cell such as JuchuTanka on a
                    // non-NonMaster row never reaches SetDigitFormat.
                    context.Item.Cancel = true;
                    return;
                }

                // 受注発注区分に値をセットします
                if (context.Item.Name == "JuchuHachuKubun")
                {
                    // The kind is written as its integer value rather than as the member itself.
                    context.Item.Value = (int)(dataRow.JuchuHachuKubun);
                }

                // ヘッダ部処理
                if (context.Item.Name == "SyoriMei")
                {
                    // Only SyoriKubun Juchu_Hachu gets the first literal; every other value,
                    // Hachu_Juchu included, gets the second. IsCancelItem has already cancelled
                    // this item on rows that are not the voucher's first detail, so the text
                    // appears once per voucher.
                    context.Item.Value = dataRow.SyoriKubun ==
                         DojiHeaderSyoriType.Juchu_Hachu ? "発注・受注" : "受注・発注";
                    return;
                }
                // 受注単位区分の出力
                else if (context.Item.Name == "JuchuTaniKubun")
                {
                    // For NonMaster rows, GetTaniKubunMei turns the stored JuchuTaniKubun into its
                    // display name using the settings in SysInfo. The return skips the
                    // digit-format branches.
                    if (dataRow.JuchuMasterKubun == MasterType.NonMaster)
                    {
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(
                            dataRow.JuchuTaniKubun,
                            cond[0].SysInfo);
                        return;
                    }
                }
                // 発注単位区分の出力
                else if (context.Item.Name == "HachuTaniKubun")
                {
                    // Same as the Juchu side, using HachuMasterKubun, HachuTaniKubun and the same
                    // SysInfo.
                    if (dataRow.HachuMasterKubun == MasterType.NonMaster)
                    {
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(
                            dataRow.HachuTaniKubun,
                            cond[0].SysInfo);
                        // The else-if branches below set the decimal places of each quantity or
                        // price cell from digit counts stored on the row itself, so two rows can
                        // show the same column with different precision. JuchuTanka, GenTanka and
                        // BaiTanka all share JuchuTankaKeta.
                        return;
                    }
                }
                // 受注入数の小数桁数
                else if (context.Item.Name == "JuchuIrisu")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.JuchuIrisuKeta);
                }
                // 発注入数の小数桁数
                else if (context.Item.Name == "HachuIrisu")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.HachuIrisuKeta);
                }
                // 受注箱数の小数桁数
                else if (context.Item.Name == "JuchuHakosu")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.JuchuHakosuKeta);
                }
                // 発注箱数の小数桁数
                else if (context.Item.Name == "HachuHakosu")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.HachuHakosuKeta);
                }
                // 受注数量の小数桁数
                else if (context.Item.Name == "JuchuSuryo")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.JuchuSuryoKeta);
                }
                // 発注数量の小数桁数
                else if (context.Item.Name == "HachuSuryo")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.HachuSuryoKeta);
                }
                // (受注)単位区分数量
                else if (context.Item.Name == "JuchuTaniKubun1Suryo")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.JuchuTaniKubun1SuryoKeta);
                }
                // (発注)単位区分数量
                else if (context.Item.Name == "HachuTaniKubun1Suryo")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.HachuTaniKubun1SuryoKeta);
                }
                // 受注単価・原単価・売単価の小数桁数
                else if ((context.Item.Name == "JuchuTanka")
                    || (context.Item.Name == "GenTanka")
                    || (context.Item.Name == "BaiTanka"))
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.JuchuTankaKeta);
                }
                // 発注単価の小数桁数
                else if (context.Item.Name == "HachuTanka")
                {
                    // 小数桁数の取得
                    SetDigitFormat(context, dataRow.HachuTankaKeta);
                }
            }
        }

        /// <summary>
        /// 項目出力イベント(PDF/プリンタ用)
        /// </summary>
        /// <remarks>
        /// 帳票出力種別がPDF/プリンタの場合に実行される印字属性/セルの出力値編集処理を記述します。
        /// </remarks>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Runs for PDF and printer output only. Each header caption is built from a name in
            // SysInfo, so it follows the system's configured wording, and each caption branch
            // returns once it is set. Detail items compose code and name text, and SyohinMei2 is
            // spread over the main line and the second line.
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                //ヘッダ行
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    var cond = (List<BEZ3A00Condition>)context.Header;

                    if (context.Item.Name == "JuchuNo2Caption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = cond[0].SysInfo.JuchuNo2Mei;

                        return;
                    }
                    else if (context.Item.Name == "ChumonNo2Caption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = cond[0].SysInfo.ChumonNo2Mei;

                        return;
                    }
                    else if (context.Item.Name == "ProCodeCaption")
                    {
                        // 「プロジェクト」の編集
                        context.Item.Value = cond[0].SysInfo.ProjectMei;

                        // Print uses one caption for the project column; the Excel handler has
                        // separate JuchuProCodeCaption and HachuProCodeCaption instead.
                        return;

                    }
                    else if (context.Item.Name == "JuchuTaniKubun1Caption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = "受注" + cond[0].SysInfo.TaniKubun1Mei;

                        // Each unit caption is a fixed Juchu or Hachu literal prefix followed by
                        // TaniKubun1Mei, with no separator.
                        return;
                    }
                    else if (context.Item.Name == "HachuTaniKubun1Caption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = "発注" + cond[0].SysInfo.TaniKubun1Mei;

                        return;
                    }
                }
                //詳細行
                if (context.Item.OutputClass == OutputClass.Detail)
                {
                    var cond = (List<BEZ3A00Condition>)context.Header;
                    var dataRow = (Z3A00OutputEntity)context.Record;

                    // Two switches decide the text. With IsTokuisakiCode and IsTokuisakiMei both
                    // on, EditCode receives the code and a name. With only the code switch on, it
                    // receives just the code. With the code switch off, the cell holds just the
                    // name. Whenever a name is used, TokuisakiMei1 is preferred and TokuisakiMei2
                    // stands in when TokuisakiMei1 is null or empty.
                    if (context.Item.Name == "Tokuisaki1")
                    {
                        if (cond[0].IsTokuisakiCode)
                        {
                            if (cond[0].IsTokuisakiMei)
                            {
                                if (!String.IsNullOrEmpty(dataRow.TokuisakiMei1))
                                {
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.TokuisakiCode, cond[0].SysInfo, dataRow.TokuisakiCode, dataRow.TokuisakiMei1);
                                }
                                else
                                {
                                    // Example: TokuisakiMei1 empty and TokuisakiMei2 set puts
                                    // TokuisakiMei2 on this line. The TokuisakiMei2 item below is
                                    // then cancelled, so the name is not printed twice.
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.TokuisakiCode, cond[0].SysInfo, dataRow.TokuisakiCode, dataRow.TokuisakiMei2);
                                }
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.TokuisakiCode, cond[0].SysInfo, dataRow.TokuisakiCode);
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(dataRow.TokuisakiMei1))
                            {
                                context.Item.Value = dataRow.TokuisakiMei1;
                            }
                            else
                            {
                                context.Item.Value = dataRow.TokuisakiMei2;
                            }
                        }
                    }
                    else if (context.Item.Name == "TokuisakiMei2")
                    {
                        // The separate TokuisakiMei2 cell appears only when both name parts are
                        // present. If either part is empty, there is no second part to show on its
                        // own.
                        if (String.IsNullOrEmpty(dataRow.TokuisakiMei1) ||
                            String.IsNullOrEmpty(dataRow.TokuisakiMei2))
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            if (cond[0].IsTokuisakiCode)
                            {
                                // With the code column on, the name is indented by TokuisakiKeta +
                                // 2 spaces: TokuisakiKeta 6 gives 8 spaces before TokuisakiMei2.
                                // With the code column off, the value set earlier stays unchanged.
                                context.Item.Value =
                                string.Empty.PadLeft(cond[0].SysInfo.TokuisakiKeta + 2) + dataRow.TokuisakiMei2;
                            }
                        }
                    }
                    else if (context.Item.Name == "Hachusaki1")
                    {
                        // Follows the same rules as Tokuisaki1, using IsHachusakiCode,
                        // IsHachusakiMei, HachusakiCode and the two Hachusaki names.
                        if (cond[0].IsHachusakiCode)
                        {
                            if (cond[0].IsHachusakiMei)
                            {
                                if (!String.IsNullOrEmpty(dataRow.HachusakiMei1))
                                {
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.HachusakiCode,
                                        cond[0].SysInfo,
                                        dataRow.HachusakiCode,
                                        dataRow.HachusakiMei1);
                                }
                                else
                                {
                                    context.Item.Value = KomokuEdit.EditCode(KomokuID.HachusakiCode,
                                        cond[0].SysInfo,
                                        dataRow.HachusakiCode,
                                        dataRow.HachusakiMei2);
                                }
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.HachusakiCode,
                                    cond[0].SysInfo,
                                    dataRow.HachusakiCode);
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(dataRow.HachusakiMei1))
                            {
                                context.Item.Value = dataRow.HachusakiMei1;
                            }
                            else
                            {
                                context.Item.Value = dataRow.HachusakiMei2;
                            }
                        }
                    }
                    else if (context.Item.Name == "HachusakiMei2")
                    {
                        if (String.IsNullOrEmpty(dataRow.HachusakiMei1) ||
                            String.IsNullOrEmpty(dataRow.HachusakiMei2))
                        {
                            // Cancelled for the same reason as TokuisakiMei2: without both name
                            // parts there is no second part to show.
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            if (cond[0].IsHachusakiCode)
                            {
                                // The indentation width here comes from ShireKeta, not from a
                                // Hachusaki-specific width; ShireKeta 5 gives 7 spaces.
                                context.Item.Value =
                                    string.Empty.PadLeft(cond[0].SysInfo.ShireKeta + 2) + dataRow.HachusakiMei2;
                            }
                        }
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        //以下の場合はキャンセル
                        if ((Z3A00Tools.IsHaveColumnAfterSyohinCode(cond[0]) && context.RowType == Z3A00RowType.RowDefault)
                            || (!Z3A00Tools.IsHaveColumnAfterSyohinCode(cond[0]) && context.RowType == Z3A00RowType.RowDefault_Mei2))
                        {
                            // SyohinMei2 has to appear on exactly one line. When columns follow
                            // the product code, the RowDefault line drops it and it moves to the
                            // RowDefault_Mei2 line; when none follow, it stays on the main line
                            // and the second line drops it.
                            context.Item.Cancel = true;
                        }
                        // The text is passed through GetDisplayDigitText with
                        // SyohinMei2DisplayDigits from the condition before it is assigned.
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, cond[0].SyohinMei2DisplayDigits);
                    }
                }
            }
        }

        /// <summary>
        /// 項目出力イベント(Excel用)
        /// </summary>
        /// <remarks>
        /// 帳票出力種別がExcelの場合に実行される印字属性/セルの出力値編集処理を記述します。
        /// </remarks>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Runs for Excel output only. Captions get a Juchu or Hachu literal prefix: with a
            // space before the SysInfo name for number and project captions, and without one for
            // Irisu, Hakosu and unit captions. Each caption branch returns once it is set.
            base.OnBeginItemExcel(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                //ヘッダ行
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    var cond = (List<BEZ3A00Condition>)context.Header;

                    if (context.Item.Name == "JuchuNo2Caption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = "受注 " + cond[0].SysInfo.JuchuNo2Mei;

                        return;
                    }
                    else if (context.Item.Name == "ChumonNo2Caption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = "発注 " + cond[0].SysInfo.ChumonNo2Mei;

                        return;
                    }
                    else if (context.Item.Name == "JuchuProCodeCaption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = "受注 " + cond[0].SysInfo.ProjectMei;
                        return;
                    }
                    else if (context.Item.Name == "HachuProCodeCaption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = "発注 " + cond[0].SysInfo.ProjectMei;
                        return;
                    }

                    // 「入数」関連の編集
                    else if (context.Item.Name == "JuchuIrisuCaption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = "受注" + cond[0].SysInfo.IrisuMei;

                        return;
                    }
                    else if (context.Item.Name == "HachuIrisuCaption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = "発注" + cond[0].SysInfo.IrisuMei;

                        return;
                    }

                    // 「箱数」関連の編集
                    else if (context.Item.Name == "JuchuHakosuCaption")
                    {
                        // 「受注＊」の編集
                        context.Item.Value = "受注" + cond[0].SysInfo.HakosuMei;

                        return;
                    }
                    else if (context.Item.Name == "HachuHakosuCaption")
                    {
                        // 「発注＊」の編集
                        context.Item.Value = "発注" + cond[0].SysInfo.HakosuMei;

                        return;
                    }

                    // 「受注(発注)単位区分、数量、単価」関連の編集
                    else if (context.Item.Name == "JuchuTaniCaption")
                    {
                        // A plain unit caption is the prefix plus TaniMei.
                        context.Item.Value = "受注" + cond[0].SysInfo.TaniMei;
                        return;
                    }
                    else if (context.Item.Name == "HachuTaniCaption")
                    {
                        context.Item.Value = "発注" + cond[0].SysInfo.TaniMei;
                        return;
                    }

                    else if (context.Item.Name == "JuchuTaniKubun1SuryoCaption")
                    {
                        // The quantity caption per unit kind is the prefix, then TaniKubun1Mei,
                        // then a fixed literal.
                        context.Item.Value = "受注" + cond[0].SysInfo.TaniKubun1Mei + "数量";
                        return;
                    }
                    else if (context.Item.Name == "HachuTaniKubun1SuryoCaption")
                    {
                        context.Item.Value = "発注" + cond[0].SysInfo.TaniKubun1Mei + "数量";
                        return;
                    }

                    else if (context.Item.Name == "JuchuTaniKubun1TaniCaption")
                    {
                        // The unit caption per unit kind is the prefix, then TaniKubun1Mei, then
                        // TaniMei.
                        context.Item.Value = "受注" + cond[0].SysInfo.TaniKubun1Mei +
                                cond[0].SysInfo.TaniMei;
                        return;
                    }
                    else if (context.Item.Name == "HachuTaniKubun1TaniCaption")
                    {
                        context.Item.Value = "発注" + cond[0].SysInfo.TaniKubun1Mei +
                                cond[0].SysInfo.TaniMei;
                        return;
                    }
                }

                //詳細行
                if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // Among Detail items, only the two dates and the lot limit are changed here:
                    // each is written to its cell as an int. All other Detail items keep the
                    // values they already have.
                    var cond = (List<BEZ3A00Condition>)context.Header;
                    var dataRow = (Z3A00OutputEntity)context.Record;

                    //---日付
                    if (context.Item.Name == "Juchubi")
                    {
                        context.Item.Value = (int)(dataRow.Juchubi);
                    }
                    else if (context.Item.Name == "Hachubi")
                    {
                        context.Item.Value = (int)(dataRow.Hachubi);
                    }

                    //---ロット
                    else if (context.Item.Name == "JuchuLotLimit")
                    {
                        context.Item.Value = (int)(dataRow.JuchuLotLimit);
                    }
                }
            }
        }

        /// <summary>
        /// 改ページの要否
        /// </summary>
        /// <remarks>
        /// 改ページの要否を返します。
        /// </remarks>
        /// <returns>改ページする場合true</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // エクセル場合は改ページなし
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output is written as one continuous sheet, so no page break is requested
                // even when NextPage is set.
                return false;
            }

            // For print and PDF, the decision follows context.NextPage; the method returns true
            // only when it is true.
            if (context.NextPage == true)
            {
                return true;
            }

            return false;
        }

        #region Private Method

        /// <summary>
        /// 項目使用不可の判定
        /// </summary>
        /// <remarks>
        /// 印刷した明細項目が空欄になるとき、Trueを返します。
        /// </remarks>
        /// <param name="itemName">判定対象項目名</param>
        /// <param name="dataRow">明細情報</param>
        /// <param name="condition">条件モデル</param>
        /// <returns>キャンセルする場合true</returns>
        private bool IsCancelItem(string itemName, BEZ3A00 dataRow, BEZ3A00Condition condition)
        {
            //明細出力しない項目
            if ((itemName == "SyoriMei") ||
                (itemName == "DenpyoNo") ||
                (itemName == "JuchuMaisu") ||
                (itemName == "HachuMaisu") ||
                (itemName == "JuchuKingakuZeikomi") ||
                (itemName == "HachuKingakuZeikomi") ||
                (itemName == "Fusen"))
            {
                // Returns true when a cell should stay blank for this row; the first matching rule
                // returns. This first group is checked apart from the else-if chain below. These
                // voucher-level items appear only on a voucher's first detail row, so later rows
                // of the same voucher leave them blank. None of these names occur in the chain, so
                // for them the method ends at the final return false.
                if (!dataRow.IsFirstMeisai)
                {
                    return true;
                }
            }

            //受注ヘッダ
            if ((itemName == "Juchubi") ||
                (itemName == "JuchuNo") ||
                (itemName == "TokuisakiCode") ||
                (itemName == "Tokuisaki1") ||
                (itemName == "TokuisakiMei") ||
                (itemName == "TokuisakiMei2") ||
                (itemName == "JuchuChokusosakiCode") ||
                (itemName == "JuchuNo2") ||
                (itemName == "JuchuTantosyaCode") ||
                (itemName == "JuchuBumonCode") ||
                (itemName == "JuchuTekiyoMei") ||
                (itemName == "JuchuProCode"))
            {
                // Juchu header items appear only where IsShowJuchuHeaderKomoku allows, which
                // depends on SyoriKubun, JuchuHachuKubun, IsFirstMeisai and IsOutputDetail.
                if (!Z3A00Tools.IsShowJuchuHeaderKomoku(dataRow, condition))
                {
                    return true;
                }
            }
            //発注ヘッダ
            else if ((itemName == "Hachubi") ||
                (itemName == "ChumonNo") ||
                (itemName == "HachusakiCode") ||
                (itemName == "Hachusaki1") ||
                (itemName == "HachusakiMei") ||
                (itemName == "HachusakiMei2") ||
                (itemName == "HachuChokusosakiCode") ||
                (itemName == "ChumonNo2") ||
                (itemName == "HachuTantosyaCode") ||
                (itemName == "HachuBumonCode") ||
                (itemName == "HachuTekiyoMei") ||
                (itemName == "HachuProCode"))
            {
                // Mirror of the Juchu header rule, decided by IsShowHachuHeaderKomoku.
                if (!Z3A00Tools.IsShowHachuHeaderKomoku(dataRow, condition))
                {
                    return true;
                }
            }

            else if ((itemName == "KikakuKataban") || (itemName == "Color") || (itemName == "Size"))
            {
                // && binds tighter than ||, so Zatsu, Sagaku and BatchInput rows always hide these
                // items, while List rows hide them only when Suryo is zero. Example: a List row
                // with Suryo 3 keeps KikakuKataban, Color and Size; with Suryo 0 it hides them.
                if (dataRow.MasterKubun == MasterType.Zatsu || dataRow.MasterKubun == MasterType.Sagaku ||
                    dataRow.MasterKubun == MasterType.BatchInput || dataRow.MasterKubun == MasterType.List &&
                    dataRow.Suryo == decimal.Zero)
                {
                    return true;
                }
            }
            //受注単位区分
            else if ((itemName == "JuchuIrisu") ||
                (itemName == "JuchuHakosu") ||
                (itemName == "JuchuTaniKubun1Suryo") ||
                (itemName == "JuchuTaniKubun1Tani"))
            {
                // Same precedence as above, on the Juchu side: List rows hide these items only
                // when JuchuSuryo is zero.
                if (dataRow.JuchuMasterKubun == MasterType.Zatsu ||
                    dataRow.JuchuMasterKubun == MasterType.Sagaku ||
                    dataRow.JuchuMasterKubun == MasterType.BatchInput ||
                    (dataRow.JuchuMasterKubun == MasterType.List) &&
                    (dataRow.JuchuSuryo == decimal.Zero))
                {
                    return true;
                }
            }
            //発注単位区分
            else if ((itemName == "HachuIrisu") ||
                (itemName == "HachuHakosu") ||
                (itemName == "HachuTaniKubun1Suryo") ||
                (itemName == "HachuTaniKubun1Tani"))
            {
                // Hachu side of the same rule, using HachuMasterKubun and HachuSuryo.
                if (dataRow.HachuMasterKubun == MasterType.Zatsu ||
                    dataRow.HachuMasterKubun == MasterType.Sagaku ||
                    dataRow.HachuMasterKubun == MasterType.BatchInput ||
                    (dataRow.HachuMasterKubun == MasterType.List) &&
                    (dataRow.HachuSuryo == decimal.Zero))
                {
                    return true;
                }
            }
            //受注品目指定区分以外
            else if ((itemName == "SokoCode") || (itemName == "SyohinKomoku1") ||
                (itemName == "SyohinKomoku2") || (itemName == "SyohinKomoku3"))
            {
                // These items show only for NonMaster rows; every other MasterKubun hides them.
                if (dataRow.MasterKubun != MasterType.NonMaster)
                {
                    return true;
                }
            }
            else if ((itemName == "JuchuLotNo") || (itemName == "JuchuLotLimit") ||
                (itemName == "JuchuTanka") || (itemName == "GenTanka") || (itemName == "BaiTanka"))
            {
                // Lot and Juchu-side price items depend on JuchuMasterKubun alone, so they are
                // visible only for NonMaster rows.
                if (dataRow.JuchuMasterKubun != MasterType.NonMaster)
                {
                    return true;
                }
            }
            else if ((itemName == "HachuTanka"))
            {
                // HachuTanka depends on HachuMasterKubun in the same way.
                if (dataRow.HachuMasterKubun != MasterType.NonMaster)
                {
                    return true;
                }
            }
            else if ((itemName == "JuchuTaniKubun") || (itemName == "UriageKomoku1") ||
                (itemName == "UriageKomoku2") || (itemName == "UriageKomoku3"))
            {
                // On HachuKubun rows the Juchu unit and Uriage items are hidden before the master
                // kind is even checked.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }

                if (dataRow.JuchuMasterKubun != MasterType.NonMaster)
                {
                    return true;
                }
            }
            else if ((itemName == "HachuTaniKubun") || (itemName == "ShireKomoku1") ||
                (itemName == "ShireKomoku2") || (itemName == "ShireKomoku3"))
            {
                // Mirror: on JuchuKubun rows the Hachu unit and Shire items are hidden, and
                // otherwise any HachuMasterKubun other than NonMaster hides them.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.JuchuKubun)
                {
                    return true;
                }
                if (dataRow.HachuMasterKubun != MasterType.NonMaster)
                {
                    return true;
                }
            }
            else if ((itemName == "JuchuSuryo") || (itemName == "JuchuTani"))
            {
                // BatchInput is not in this list, unlike the unit-related group above, so
                // BatchInput rows keep JuchuSuryo and JuchuTani. List rows hide them only when
                // JuchuSuryo is zero.
                if ((dataRow.JuchuMasterKubun == MasterType.Zatsu) ||
                    (dataRow.JuchuMasterKubun == MasterType.Sagaku) ||
                    (dataRow.JuchuMasterKubun == MasterType.List) &&
                    (dataRow.JuchuSuryo == decimal.Zero))
                {
                    return true;
                }
            }
            else if ((itemName == "HachuSuryo") || (itemName == "HachuTani"))
            {
                // Hachu side of the same rule: BatchInput keeps HachuSuryo and HachuTani, and List
                // rows hide them only when HachuSuryo is zero.
                if (dataRow.HachuMasterKubun == MasterType.Zatsu ||
                    (dataRow.HachuMasterKubun == MasterType.Sagaku) ||
                    (dataRow.HachuMasterKubun == MasterType.List) &&
                    (dataRow.HachuSuryo == decimal.Zero))
                {
                    return true;
                }
            }
            else if ((itemName == "JuchuKingaku") || (itemName == "JuchuBiko"))
            {
                // Amount and remark are hidden on the other side's rows, and on List rows whatever
                // the quantity.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }
                if (dataRow.JuchuMasterKubun == MasterType.List)
                {
                    return true;
                }
            }
            else if ((itemName == "HachuKingaku") || (itemName == "HachuBiko"))
            {
                // Mirror on the Hachu side: hidden on JuchuKubun rows and when HachuMasterKubun is
                // List.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.JuchuKubun)
                {
                    return true;
                }
                if (dataRow.HachuMasterKubun == MasterType.List)
                {
                    return true;
                }
            }
            else if (itemName == "Genka")
            {
                // Genka is hidden on HachuKubun rows and for the Sagaku, BatchInput and List
                // master kinds.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }
                if ((dataRow.JuchuMasterKubun == MasterType.Sagaku) ||
                    (dataRow.JuchuMasterKubun == MasterType.BatchInput) ||
                    (dataRow.JuchuMasterKubun == MasterType.List))
                {
                    return true;
                }
            }
            else if (itemName == "Ararieki")
            {
                // Ararieki hides only for Sagaku and List, so a BatchInput row shows Ararieki
                // while its Genka stays blank.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }
                if ((dataRow.JuchuMasterKubun == MasterType.Sagaku) ||
            (dataRow.JuchuMasterKubun == MasterType.List))
                {
                    return true;
                }
            }
            else if (itemName == "RiekiRitsu")
            {
                // RiekiRitsu is hidden on HachuKubun rows, for Sagaku, BatchInput and List, when
                // JunJuchuKingaku is zero or JuchuKu is Trai, and when a positive Ararieki sits on
                // a negative JunJuchuKingaku.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }
                if ((dataRow.JuchuMasterKubun == MasterType.Sagaku) ||
            (dataRow.JuchuMasterKubun == MasterType.BatchInput) ||
            (dataRow.JuchuMasterKubun == MasterType.List))
                {
                    return true;
                }
                if ((dataRow.JunJuchuKingaku == decimal.Zero)
                    || (dataRow.JuchuKu == Ku.Trai))
                {
                    return true;
                }
                // Example: Ararieki 100 with JunJuchuKingaku -500 returns true. Ararieki -100 with
                // JunJuchuKingaku -500 falls through, and the rate stays visible.
                if ((dataRow.Ararieki > decimal.Zero) && (dataRow.JunJuchuKingaku < decimal.Zero))
                {
                    return true;
                }
            }
            else if (itemName == "BaikaKingaku")
            {
                // BaikaKingaku is hidden on HachuKubun rows and for BatchInput and List; Zatsu and
                // Sagaku rows keep it.
                if (dataRow.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return true;
                }
                if ((dataRow.JuchuMasterKubun == MasterType.BatchInput) ||
                    (dataRow.JuchuMasterKubun == MasterType.List))
                {
                    return true;
                }
            }

            // Items not named above, and named items whose conditions do not hold, are shown.
            return false;
        }

        /// <summary>
        /// 第2明細行あり
        /// </summary>
        /// <param name="condition">参照条件</param>
        /// <param name="dataRow">表示明細情報</param>
        /// <returns>表示する場合true</returns>
        private bool IsHaveMei2Row(BEZ3A00Condition condition, BEZ3A00 dataRow)
        {
            // Returns true when any of three sources has content for a second line, checked in
            // order. SyohinMei2 counts when its switch is on, its value is non-empty and at least
            // one column follows the product code. That is the same case in which OnBeginItemPrint
            // moves SyohinMei2 from the main line to the RowDefault_Mei2 line.
            if (condition.IsSyohinMei2)
            {
                if (!String.IsNullOrEmpty(dataRow.SyohinMei2)
                    && Z3A00Tools.IsHaveColumnAfterSyohinCode(condition)
                    && condition.IsOutputDetail)
                {
                    return true;
                }
            }
            if (condition.IsTokuisakiMei)
            {
                // The Tokuisaki names count only when both parts are present and IsCancelItem
                // leaves TokuisakiMei2 visible. That ties the second line to whether the Juchu
                // header shows on this row.
                if (!String.IsNullOrEmpty(dataRow.TokuisakiMei1)
                    && !String.IsNullOrEmpty(dataRow.TokuisakiMei2)
                    && !IsCancelItem("TokuisakiMei2", dataRow, condition))
                {
                    return true;
                }
            }
            if (condition.IsHachusakiMei)
            {
                // Same test for the Hachusaki names, which ties the second line to
                // IsShowHachuHeaderKomoku.
                if (!String.IsNullOrEmpty(dataRow.HachusakiMei1)
                    && !String.IsNullOrEmpty(dataRow.HachusakiMei2)
                    && !IsCancelItem("HachusakiMei2", dataRow, condition))
                {
                    return true;
                }
            }

            // With none of the three present, SetRowType queues no extra row.
            return false;
        }
        #endregion
    }
}
