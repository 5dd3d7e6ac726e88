/*
 * Decides how each row of the S5500 report is laid out and filled, for both print and Excel
 * output, by overriding the hooks of the generic report output document. Every hook reads the
 * current row from context.Record as an S5500OutputEntity and the report conditions (Key1, Key2,
 * SysInfo, display digits) from element 0 of the List<BES5500Condition> in context.Header.
 * SetRowType maps each record to one of the S5500RowType names from its DataKubun and, for detail
 * rows, its SJFlg, Edaban and the output type. The item hooks then set captions, code and name
 * texts, negative colouring and Excel cell values. NeedToNextPage uses the same row-type names to
 * decide page breaks for print output only.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClientProxy;
using S5500DataKubunType = TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    internal class S5500OutputDocumentBase
        : PelrinixReportOutputDocumentBase<BES5500Condition>
    {
        #region S5500RowType 支払残高一覧表(S5500)行タイプ定数

        /// <summary>
        /// String names that SetRowType and SetMeisaiRowType store in record.RowType and that
        /// NeedToNextPage passes to context.IsPrintAbleRow, so a renamed value changes both row
        /// selection and the page-fit check.
        /// </summary>
        protected static class S5500RowType
        {
            public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowDefault2 = "RowDefault2";
            public const string RowMiseisan = "RowMiseisan";
            public const string RowMiseisan2 = "RowMiseisan2";
            public const string RowGokei = "RowGokei";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowBlank2 = "RowBlank2";
        }

        #endregion

        #region コンストラクタ

        public S5500OutputDocumentBase()
        {
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// ページ開始時の処理を行います。
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first, so for Excel the sheet name set below replaces
            // whatever the base assigned.
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "支払残高一覧表";
            }
        }

        /// <summary>
        /// 行タイプをセット
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        protected override void SetRowType(DocumentContext context)
        {
            var record = context.Record as S5500OutputEntity;
            // The extra row-type list is emptied for every record, and nothing is added back here,
            // so only RowType decides the row used.
            record.AnyRowTypes.Clear();

            // A DataKubun value not listed in this switch leaves record.RowType as it was before
            // this call.
            switch (record.DataKubun)
            {
                case S5500DataKubunType.Key2:
                    record.RowType = S5500RowType.RowKey2;
                    break;
                case S5500DataKubunType.Meisai:
                    SetMeisaiRowType(context);
                    break;
                case S5500DataKubunType.Key2Total:
                    record.RowType = S5500RowType.RowKey2Total;
                    break;
                case S5500DataKubunType.Key1Total:
                    record.RowType = S5500RowType.RowKey1Total;
                    break;
                case S5500DataKubunType.KikanTotal:
                    record.RowType = S5500RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// Picks the detail row type from SJFlg: Seikyu gives RowDefault, Shiharai gives
        /// RowMiseisan and Goukei gives RowGokei. For output other than Excel, a row with Edaban
        /// other than 0 uses the "2" variant instead. For example, a Shiharai row with Edaban 1
        /// becomes RowMiseisan2 when printed but RowMiseisan in Excel. Any other SJFlg leaves
        /// RowType unchanged.
        /// </summary>
        protected void SetMeisaiRowType(DocumentContext context)
        {
            var record = context.Record as S5500OutputEntity;

            if (record.SJFlg == BESeikyuZandaka.SJFlgType.Seikyu)
            {
                if (context.OutputType == OutputType.Excel)
                {
                    record.RowType = S5500RowType.RowDefault;
                }
                else
                {
                    if (record.Edaban == 0)
                    {
                        record.RowType = S5500RowType.RowDefault;
                    }
                    else
                    {
                        record.RowType = S5500RowType.RowDefault2;
                    }
                }
            }
            else if (record.SJFlg == BESeikyuZandaka.SJFlgType.Shiharai)
            {
                if (context.OutputType == OutputType.Excel)
                {
                    record.RowType = S5500RowType.RowMiseisan;
                }
                else
                {
                    if (record.Edaban == 0)
                    {
                        record.RowType = S5500RowType.RowMiseisan;
                    }
                    else
                    {
                        record.RowType = S5500RowType.RowMiseisan2;
                    }
                }
            }
            else if (record.SJFlg == BESeikyuZandaka.SJFlgType.Goukei)
            {
                record.RowType = S5500RowType.RowGokei;
            }
        }

        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Only named items whose OutputClass is Date are handled here; all other items keep
            // the values set by the base.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass != OutputClass.None && context.Item.OutputClass == OutputClass.Date)
            {
                var header = context.Header as List<BES5500Condition>;
                var record = context.Record as S5500OutputEntity;

                if (context.Item.Name == "Key2TotalCaption")
                {
                    // The caption is the display name of the Key2 classification taken from the
                    // conditions, not a value from the record.
                    context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key2, header[0].SysInfo, true);
                }
                else if (context.Item.Name == "Key1TotalCaption")
                {
                    context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                }
                else if (context.Item.Name == "KurikoshiKingaku")
                {
                    // UseMinusColor is switched on only for values below zero, so a zero amount
                    // keeps the normal colour; the three amount items below follow the same rule.
                    context.Item.UseMinusColor = (record.KurikoshiKingaku < 0) ? true : false;
                }
                else if (context.Item.Name == "ZeikomiShire")
                {
                    context.Item.UseMinusColor = (record.ZeikomiShire < 0) ? true : false;
                }
                else if (context.Item.Name == "Shiharaigaku")
                {
                    context.Item.UseMinusColor = (record.Shiharaigaku < 0) ? true : false;
                }
                else if (context.Item.Name == "MibaraiZandaka")
                {
                    context.Item.UseMinusColor = (record.MibaraiZandaka < 0) ? true : false;
                }
            }
        }

        /// <summary>
        /// アイテムに値を付与して印刷する処理 OutputType.Print時に使用されます。
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // Key1Title is an item with OutputClass None, while the Key2 title and the supplier
            // name lines are Date items, so each is looked up in its own branch.
            if (context.Item.OutputClass == OutputClass.None)
            {
                var header = context.Header as List<BES5500Condition>;
                if (context.Item.Name == "Key1Title")
                {
                    var record = context.Record as S5500OutputEntity;
                    string KeyName = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);

                    // Department-group keys are formatted with the BumonKeta digit count; every
                    // other key goes through EditCode with the key id. Either result is prefixed
                    // with the Key1 name and "：".
                    if (header[0].Key1 == KomokuID.BumonGroup)
                    {
                        context.Item.Value = KeyName + "：" + KomokuEdit.EditFormBumonGroupCode(header[0].SysInfo.BumonKeta, record.Key1Code, record.Key1Mei1);
                    }
                    else
                    {
                        context.Item.Value = KeyName + "：" + KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, record.Key1Code, record.Key1Mei1);
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.Date)
            {
                var header = context.Header as List<BES5500Condition>;

                if (context.Item.Name == "Key2Title")
                {
                    var record = context.Record as S5500OutputEntity;

                    if (header[0].Key2 == KomokuID.BumonGroup)
                    {
                        // The Key2 heading uses "■" as its prefix instead of the key name.
                        context.Item.Value = "■" + KomokuEdit.EditFormBumonGroupCode(header[0].SysInfo.BumonKeta, record.Key2Code, record.Key2Mei1);
                    }
                    else
                    {
                        context.Item.Value = "■" + KomokuEdit.EditCode(header[0].Key2, header[0].SysInfo, record.Key2Code, record.Key2Mei1);
                    }
                }
                else if (context.Item.Name == "ShiharaisakiCodeMei1")
                {
                    var record = context.Record as S5500OutputEntity;

                    // The field width is the name digits plus the supplier code digits plus 2. For
                    // example, TorihikisakiDisplayDigits 20 and ShireKeta 6 give 28. The name is
                    // cut to its first TorihikisakiDisplayDigits characters, combined with the
                    // code, stripped of trailing spaces and padded back to that width.
                    int fieldLen = header[0].TorihikisakiDisplayDigits + header[0].SysInfo.ShireKeta + 2;
                    string startStr = StringTool.GetStartSubString(record.ShiharaisakiMei1, header[0].TorihikisakiDisplayDigits);

                    context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Shiharaisaki, header[0].SysInfo, record.ShiharaisakiCode, startStr).TrimEnd(), fieldLen);
                }
                else if (context.Item.Name == "ShiharaisakiMei2")
                {
                    var record = context.Record as S5500OutputEntity;

                    // Only the row with Edaban 1 shows the second name line; every other Edaban
                    // prints an empty string.
                    if (record.Edaban == 1)
                    {
                        int fieldLen = header[0].TorihikisakiDisplayDigits + header[0].SysInfo.ShireKeta + 2;
                        // The second name is cut 4 shorter and indented by ShireKeta + 6 spaces,
                        // so both parts together fill exactly fieldLen. With ShireKeta 6 and 20
                        // digits, that is 12 spaces plus up to 16 characters, 28 in all.
                        string startStr = StringTool.GetStartSubString(record.ShiharaisakiMei2, header[0].TorihikisakiDisplayDigits - 4);
                        context.Item.Value = StringTool.PadRightSpace(new string(' ', header[0].SysInfo.ShireKeta + 2 + 4) + startStr, fieldLen);
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // The same Date-only filter as OnBeginItemCommon, applied to Excel cells.
            if (!string.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass != OutputClass.None && context.Item.OutputClass == OutputClass.Date)
            {
                var header = context.Header as List<BES5500Condition>;
                var record = context.Record as S5500OutputEntity;

                switch (context.Item.Name)
                {
                    case "SeisanKikanSyuryo":
                        // These three values are written as int so the cell gets a number, not the
                        // record field's own type.
                        context.Item.Value = (int)record.SeisanKikanSyuryo;
                        break;
                    case "ShiharaiYoteibi":
                        context.Item.Value = (int)record.ShiharaiYoteibi;
                        break;
                    case "DataKubun":
                        context.Item.Value = (int)record.DataKubun;
                        break;
                    case "ShiharaisakiMei1":
                        // Only total rows get a caption such as 【<Key2 name>計】; for other
                        // DataKubun values the base value is kept.
                        if (record.DataKubun == S5500DataKubunType.Key2Total)
                        {
                            string Key2Name = KomokuEdit.EditBunruiId(header[0].Key2, header[0].SysInfo, true);
                            context.Item.Value = "【" + Key2Name + "計】";
                        }
                        else if (record.DataKubun == S5500DataKubunType.Key1Total)
                        {
                            string Key1Name = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                            context.Item.Value = "【" + Key1Name + "計】";
                        }
                        else if (record.DataKubun == S5500DataKubunType.KikanTotal)
                        {
                            context.Item.Value = "【期 間  合 計】";
                        }
                        break;
                    case "KurikoshiKingaku":
                        if (record.DataKubun == S5500DataKubunType.Meisai)
                        {
                            // For detail rows, the carried-over amount is blanked on rows with
                            // Edaban other than 0 unless SJFlg is Goukei, so it appears once for
                            // each supplier rather than on every branch row.
                            if (record.Edaban != 0 && record.SJFlg != BESeikyuZandaka.SJFlgType.Goukei)
                            {
                                context.Item.Value = null;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 次のページへ行くかどうか判定します。
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //帳票出力語のみ改ページ判定を行う
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output is one continuous sheet, so no page break is ever requested.
                return false;
            }

            S5500OutputEntity record = context.Record as S5500OutputEntity;
            S5500OutputEntity nextRecord = context.PeekNextRecord() as S5500OutputEntity;
            List<string> printRowTypes = new List<string>();

            // With no current and no next record there is nothing left to place.
            if (record == null && nextRecord == null)
            {
                return false;
            }

            // After a Key2 heading or a Goukei detail row, if the next record starts a detail
            // block (Edaban 0), Kensu RowDefault rows are reserved. For example, Kensu 3 checks
            // whether three default rows fit, and the page breaks before the block if they do not.
            if (record.DataKubun == S5500DataKubunType.Key2 || (record.DataKubun == S5500DataKubunType.Meisai && record.SJFlg == BESeikyuZandaka.SJFlgType.Goukei))
            {
                if (nextRecord.Edaban == 0 && nextRecord.DataKubun == S5500DataKubunType.Meisai)
                {
                    for (short i = 0; i < nextRecord.Kensu; i++)
                    {
                        printRowTypes.Add(S5500RowType.RowDefault);
                    }

                    if (!context.IsPrintAbleRow(printRowTypes))
                    {
                        return true;
                    }
                }
            }

            printRowTypes = new List<string>();
            // A Key1 total forces a new page unless the next record is the period total, so each
            // Key1 group starts on a fresh page while the grand total stays under the last group.
            if (record.DataKubun == S5500DataKubunType.Key1Total && nextRecord.DataKubun != S5500DataKubunType.KikanTotal)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Header text for the Excel key-code column: a fixed caption for department groups,
        /// otherwise the key's system name followed by "コード".
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.BumonGroup)
            {
                return "部門グループコード";
            }
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// Same rule as the code caption, using "名" for the name column.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.BumonGroup)
            {
                return "部門グループ名";
            }
            return sysInfo.GetName(key, false) + "名";
        }

        #endregion
    }
}
