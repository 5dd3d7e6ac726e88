/*
 * Formats S3A00OutputEntity records for printed and Excel output. SetRowType makes a record with
 * No 0 the product header row and any other record a material detail row. For non-Excel output,
 * OnAfterRecordOutput follows each detail row with a second detail row and a blank row.
 * OnBeginItemPrint fills item text: the warehouse title and unit come from the first
 * BES3A00Condition's SysInfo, and quantities come from the record, formatted with its digit counts
 * and flagged for the minus color when negative. For Excel, OnBeginPage names the sheet and
 * OnBeginItemExcel sets number formats.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S3A00 {
    /// <summary>
    /// 帳票出力のクラスです
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES3A00Condition> {

        /// <summary>
        /// レコードタイプの定義クラスです
        /// </summary>
        private static class S3A00RowType {
            // 製品表示行
            public const string RowSeihin = "RowSeihin";
            // 資材表示行
            public const string RowMeisai = "RowMeisai";
            // 資材表示行2
            public const string RowMeisai2 = "RowMeisai2";

        }

        #region IOutputDocument メンバ

        /// <summary>
        /// 帳票出力を開始する直前に１度だけ呼ばれます。
        /// 帳票作成を始めるにあたって必要な初期化処理をここで記述してください。
        /// </summary>
        /// <param name="context">
        /// 出力に関する情報を収めたコンテキストです。
        /// </param>
        protected override void OnBeginPage(DocumentContext context) {
            base.OnBeginPage(context);
            // Only Excel output gets a sheet name; other output types leave the page as the base
            // call set it.
            if (context.OutputType == OutputType.Excel) {
                context.SheetName = "製品別資材の在庫照会";
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context) {
            base.OnBeginItemExcel(context);
            // Only named items of class Normal are handled; anything else keeps what the base set.
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) { return; }
            if (context.Item.OutputClass != OutputClass.Normal) { return; }
            var record = (S3A00OutputEntity)context.Record;


            // DataKubun cells always get the fixed text "10", whatever the record.
            if (context.Item.Name == "DataKubun") {
                context.Item.Value = "10";
            }
            // The Seisakusu cell is formatted with SeihinSuryoKeta and every material quantity
            // with SizaiSuryoKeta; other names get no digit format here.
            switch (context.Item.Name) {
                case "Seisakusu":
                    SetDigitFormat(context, record.SeihinSuryoKeta);
                    break;
                case "Hitsuyosu":
                case "GenZaikosu":
                case "GenZaikoUchiHikiatesu":
                case "HachuZansu":
                case "HachuZanUchiHikiatesu":
                case "JuchuZansu":
                case "YukoZaikosu":
                case "Fusokusu":
                    SetDigitFormat(context, record.SizaiSuryoKeta);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 各項目が印字される直前に呼ばれます。
        /// 印字内容をここで書き換えてください。
        /// </summary>
        /// <param name="context">
        /// 出力に関する情報を収めたコンテキストです。
        /// </param>
        protected override void OnBeginItemPrint(DocumentContext context) {
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
                return;
            }

            // 分類補助名称を取得する
            if (context.Item.OutputClass == OutputClass.ZaimokuSen) {
                // ZaimokuSen items take their text from the first condition in the header list.
                // SokoTitle also reads the record's warehouse code and name.
                var header = context.Header as List<BES3A00Condition>;
                switch (context.Item.Name) {
                    case "SokoTitle":
                        // With ZaikoKanri On, the title joins the warehouse label, a full-width
                        // colon and the formatted code and name; label L and code text C give
                        // "L：C".
                        if (header[0].SysInfo.ZaikoKanri == RevOnOffType.On) {
                            var record = (S3A00OutputEntity)context.Record;
                            string labelSoko = KomokuEdit.EditBunruiId(KomokuID.Soko, header[0].SysInfo, true);
                            string codeSoko = KomokuEdit.EditCode(KomokuID.Soko, header[0].SysInfo, record.SokoCode, record.SokoMei);
                            context.Item.Value = labelSoko + "：" + codeSoko;
                        } else {
                            // With ZaikoKanri Off the item is cancelled, matching the warehouse
                            // columns that GetInvisibleTypeList hides in that case.
                            context.Item.Cancel = true;
                            return;
                        }
                        break;

                    case "Tani":
                        context.Item.Value = header[0].SysInfo.TaniMei;
                        break;

                    default:
                        break;
                }
            } else if (context.Item.OutputClass == OutputClass.Normal) {
                var header = context.Header as List<BES3A00Condition>;
                var record = (S3A00OutputEntity)context.Record;
                string View;
                // The product code and name are formatted together and prefixed with "■".
                if (context.Item.Name == "SeihinCodeMei") {
                    View = KomokuEdit.EditCode(KomokuID.SeihinCode, header[0].SysInfo, record.SeihinCode, record.SeihinMei);
                    context.Item.Value = "■" + View;
                } else {
                    // Normal items not listed in this switch get no value from this method.
                    switch (context.Item.Name) {
                        case "Seisakusu":
                            // The minus color applies only to strictly negative values, so zero
                            // prints in the normal color. UsingData formats the value with the
                            // record's digit count and PutMinus, and the cases below follow the
                            // same pattern.
                            context.Item.UseMinusColor = record.Seisakusu < 0;
                            context.Item.Value = PelrinixStringTool.UsingData(record.Seisakusu, record.SeihinSuryoKeta, NumericEditType.PutMinus,
                                false, false);
                            break;
                        case "Hitsuyosu":
                            context.Item.UseMinusColor = record.Hitsuyosu < 0;
                            context.Item.Value = PelrinixStringTool.UsingData(record.Hitsuyosu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false);
                            break;
                        case "GenZaikosu":
                            context.Item.UseMinusColor = record.GenZaikosu < 0;
                            // The cases differ only in padding. GenZaikosu gets a space on each
                            // side, both UchiHikiatesu values go in parentheses, HachuZansu gets a
                            // trailing space and JuchuZansu a leading one. If UsingData yields
                            // "12", the cells read " 12 ", "(12)", "12 " and " 12".
                            context.Item.Value = " " + PelrinixStringTool.UsingData(record.GenZaikosu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false) + " ";
                            break;
                        case "GenZaikoUchiHikiatesu":
                            context.Item.UseMinusColor = record.GenZaikoUchiHikiatesu < 0;
                            context.Item.Value = "(" + PelrinixStringTool.UsingData(record.GenZaikoUchiHikiatesu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false) + ")";
                            break;
                        case "HachuZansu":
                            context.Item.UseMinusColor = record.HachuZansu < 0;
                            context.Item.Value = PelrinixStringTool.UsingData(record.HachuZansu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false) + " ";
                            break;
                        case "HachuZanUchiHikiatesu":
                            context.Item.UseMinusColor = record.HachuZanUchiHikiatesu < 0;
                            context.Item.Value = "(" + PelrinixStringTool.UsingData(record.HachuZanUchiHikiatesu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false) + ")";
                            break;
                        case "JuchuZansu":
                        context.Item.UseMinusColor = record.JuchuZansu < 0;
                        context.Item.Value = " " + PelrinixStringTool.UsingData(record.JuchuZansu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                            false, false);
                            break;
                        case "YukoZaikosu":
                            context.Item.UseMinusColor = record.YukoZaikosu < 0;
                            context.Item.Value = PelrinixStringTool.UsingData(record.YukoZaikosu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false);
                            break;
                        case "Fusokusu":
                            context.Item.UseMinusColor = record.Fusokusu < 0;
                            context.Item.Value = PelrinixStringTool.UsingData(record.Fusokusu, record.SizaiSuryoKeta, NumericEditType.PutMinus,
                                false, false);
                            break;
                    }
                }
            }




        }

        /// <summary>
        /// The record's No decides the row type. Records from AddEntityList get No 0 only for the
        /// leading header record of non-Excel output, so their Excel output has only RowMeisai
        /// rows.
        /// </summary>
        protected override void SetRowType(DocumentContext context) {
            var record = context.Record as S3A00OutputEntity;
            if (record.No == 0) {
                record.RowType = S3A00RowType.RowSeihin;
            } else {
                record.RowType = S3A00RowType.RowMeisai;
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context) {
            var outputEntity = context.Record as S3A00OutputEntity;
            // Each printed material takes three rows: the RowMeisai row, a copy as RowMeisai2 and
            // a "RowBlank" spacer. The copies carry other row types, so this test does not match
            // them. Excel gets one row per material.
            if (context.OutputType != OutputType.Excel
                     && outputEntity.RowType == S3A00RowType.RowMeisai) {
                // EXCEL以外で資材行の場合に２行目を追加する。
                InsertRow(new S3A00OutputEntity(outputEntity) { RowType = S3A00RowType.RowMeisai2 });
                // 隙間行
                InsertRow(new S3A00OutputEntity(outputEntity) { RowType = "RowBlank" });
            }
        }



        #endregion

    }
}
