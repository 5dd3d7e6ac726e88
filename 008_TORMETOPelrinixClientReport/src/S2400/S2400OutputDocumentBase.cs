/*
 * Shapes the shipment list report for both printed pages and Excel output. All hooks read their
 * settings from the first condition in the header list. SetRowType maps each record's DataKubun to
 * a layout row name. Detail rows go through SetMeisaiRowType, which can add extra rows for product
 * name 2 and for spec, color and size. The item hooks fill values at three stages: common headings
 * first, then fixed-width key 3 text for print, then code and name columns for Excel.
 * NeedToNextPage starts a new printed page after each key 1 total unless a period total follows,
 * and Excel output never gets page breaks.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// S2400出荷一覧表印刷（PCOutput）
    /// </summary>
    internal class S2400OutputDocumentBase : PelrinixReportOutputDocumentBase<BES2400Condition>
    {
        /// <summary>
        /// コンストラクター
        /// </summary>
        public S2400OutputDocumentBase()
        {
        }

        #region "データ部行設定"

        /// <summary>
        /// 明細部行出力せいギョ
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // Header is expected to be a non-empty List<BES2400Condition>, and only its first
            // element is used as the report condition; Record is the current row being laid out.
            var list = context.Header as List<BES2400Condition>;
            var opeRow = context.Record as S2400OutputEntity;
            var cond = list[0];
            // Excel output, or any key 3 other than product, gets the single default row with no
            // extra rows added here.
            if (context.OutputType == OutputType.DisplayForExcel
              || cond.Key3 != KomokuID.Syohin)
            {
                opeRow.RowType = "RowDefault";
                return;
            }
            // The extra row list is cleared first so it holds only the rows chosen by the two
            // checks below for this record.
            opeRow.AnyRowTypes.Clear();
            opeRow.RowType = "RowDefault_Syohin";

            // The product name 2 row is added only when that option is on and this record has a
            // non-empty second name, so a blank name adds no empty line.
            if (HasSyohinMei2Row(cond, opeRow.SyohinMei2))
            {
                opeRow.AnyRowTypes.Add("RowSyohinMei2");
            }
            // One spec row covers spec, color and size, and it is added if any one of the three is
            // enabled and has a value.
            if (HasKikakuRow(cond, opeRow))
            {
                opeRow.AnyRowTypes.Add("RowKikakuKataban");
            }
        }
        #endregion
        #region "行種別の取得関係"
        /// <summary>
        /// 各ページの開始ののメソッド。
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first; Excel output then gets a fixed sheet name on every
            // page.
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.DisplayForExcel)
            {
                context.SheetName = "出荷一覧表";
            }
        }
        /// <summary>
        /// 行種別の設定
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected override void SetRowType(DocumentContext context)
        {
            var opeRow = context.Record as S2400OutputEntity;
            // DataKubun values that no case matches leave RowType as it was, so no layout row is
            // chosen here for them.
            switch (opeRow.DataKubun)
            {
                // 集計キー２行
                case BES2400.DataKubunType.Key2Header:
                    {
                        opeRow.RowType = "RowKey2";
                        break;
                    }
                // データ行
                case BES2400.DataKubunType.Data:
                // Product-code rows fall through to the same detail handling as plain data rows.
                case BES2400.DataKubunType.SyohinScd:
                    SetMeisaiRowType(context);
                    break;
                // キー２合計
                case BES2400.DataKubunType.Key2Total:
                    {
                        opeRow.RowType = "RowKey2Total";
                        break;
                    }
                // キー１合計
                case BES2400.DataKubunType.Key1Total:
                    {
                        opeRow.RowType = "RowKey1Total";
                        break;
                    }
                // 期間合計
                case BES2400.DataKubunType.KikanTotal:
                    {
                        opeRow.RowType = "RowKikanTotal";
                        break;
                    }
            }
        }
        #endregion

        #region 項目共通
        /// <summary>
        /// 項目開始時の場合
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base hook runs first, and the branches below only overwrite Value for the named
            // items they recognise; unnamed items are left as the base set them.
            base.OnBeginItemCommon(context);
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Text)
                {
                    if (context.Item.Name == "Key1Title")
                    {
                        var opeHeader = context.Header as List<BES2400Condition>;
                        // With no key 1 selected, Key1Title keeps whatever value the base gave it.
                        if ((int)opeHeader[0].Key1 != (int)KomokuID.None)
                        {
                            var opeRow = context.Record as S2400OutputEntity;

                            // The key 1 item name is fetched with the flag set to true and
                            // stripped of trailing spaces before its width is measured for
                            // padding.
                            string key1 = opeHeader[0].SysInfo.GetName(opeHeader[0].Key1, true).TrimEnd();
                            // Pads the key name to ten width units before the colon so the colons
                            // line up, e.g. a name of width 4 gets 6 spaces. A name wider than 10
                            // gets no spaces.
                            string spaceKey = new string(' ', Math.Max(0, 10 - StringTool.GetStringLength(key1)));

                            string key1Cord = string.Empty;

                            // Lot and lot-limit keys are captioned from the code and first name
                            // only; every other key also passes the second name to EditCode.
                            if ((int)opeHeader[0].Key1 == (int)KomokuID.Lot || (int)opeHeader[0].Key1 == (int)KomokuID.LotLimit)
                            {
                                key1Cord = KomokuEdit.EditLotCaption(opeHeader[0].Key1,
                                                                                                    opeHeader[0].SysInfo,
                                                                                                    opeRow.Key1Code,
                                                                                                    opeRow.Key1Mei1);
                            }
                            else
                            {
                                key1Cord = KomokuEdit.EditCode(opeHeader[0].Key1, opeHeader[0].SysInfo, opeRow.Key1Code, opeRow.Key1Mei1, opeRow.Key1Mei2);
                            }

                            // The result has the form name, padding, full-width colon, code text;
                            // for example a width-4 name becomes the name, 6 spaces, "：" and the
                            // edited code.
                            context.Item.Value = key1 + spaceKey + "：" + key1Cord;

                        }
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        var opeHeader = context.Header as List<BES2400Condition>;
                        // The period heading is built from the calculation date range and the
                        // system's era setting.
                        context.Item.Value = KomokuEdit.EditDateFromTo(opeHeader[0].SysInfo.Nengo, opeHeader[0].CalcDateFrom, opeHeader[0].CalcDateTo);
                    }
                    else if (context.Item.Name == "Key3Title")
                    {
                        var opeHeader = context.Header as List<BES2400Condition>;
                        // Key3Title shows the name of the key 3 item, fetched with the flag set to
                        // false.
                        context.Item.Value = opeHeader[0].SysInfo.GetName(opeHeader[0].Key3, false);
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Textbox)
                {
                    var opeHeader = context.Header as List<BES2400Condition>;
                    // The quantity box gets a digit format only when this print-type option is on,
                    // using the widest quantity digit count carried on the row.
                    if (opeHeader[0].InjiTypeSyohin && context.Item.Name == "Syukasu")
                    {
                        var opeRow = context.Record as S2400OutputEntity;
                        base.SetDigitFormat(context, opeRow.MaxSuryoKeta);
                    }
                }
            }
        }
        #endregion

        #region "項目開始時の場合 印刷"

        /// <summary>
        /// 項目開始時の場合 印刷
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base hook runs first; only named Textbox items are changed here, and an
            // unmatched key 3 leaves Value as the base set it.
            base.OnBeginItemPrint(context);

            if (!string.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass == OutputClass.Textbox)
            {
                var opeRow = context.Record as S2400OutputEntity;
                var opeHeader = context.Header as List<BES2400Condition>;

                if (context.Item.Name == "Key3CodeMei1")
                {
                    if (opeHeader[0].Key3 == KomokuID.Torihiki)
                    {
                        // The width is the key's name display digits plus the code digits plus 2;
                        // for example 6 customer code digits and 30 display digits give a 38-wide
                        // text.
                        int keta = opeHeader[0].SysInfo.SyukasakiKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1, opeHeader[0].TorihikisakiDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Syohin)
                    {
                        // For products the code width is added only when IsScd is set; otherwise
                        // the text is cut to the name digits alone.
                        int keta = opeHeader[0].IsScd ? opeHeader[0].SysInfo.SyohinKeta + 2 : 0;

                        // Only the product branch turns a null value into an empty string; the
                        // other branches pass the value straight to GetDisplayDigitText.
                        context.Item.Value = opeRow.Key3CodeMei1 == null ? string.Empty : KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1, opeHeader[0].SyohinMeiDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Bumon || opeHeader[0].Key3 == KomokuID.MeisaiBumon)
                    {
                        int keta = opeHeader[0].SysInfo.BumonKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1, opeHeader[0].BumonDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Tantosya || opeHeader[0].Key3 == KomokuID.MeisaiTantosya)
                    {
                        int keta = opeHeader[0].SysInfo.TantosyaKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1, opeHeader[0].TantosyaDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.SyohinKubun1 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun2 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun3 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun4 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun5)
                    {
                        int keta = opeHeader[0].SysInfo.SyohinKubunKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1,
                                                                                            opeHeader[0].SyohinKubunDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Soko)
                    {
                        int keta = opeHeader[0].SysInfo.SokoKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1,
                                                                                            opeHeader[0].SokoDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Project)
                    {
                        // Projects use a fixed 18 in place of a code digit count taken from
                        // SysInfo.
                        int keta = 18;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3CodeMei1,
                                                                                            opeHeader[0].ProjectDisplayDigits + keta);
                    }
                }
                else if (context.Item.Name == "Key3Mei2")
                {
                    // Key3Mei2 uses the same width for each key as Key3CodeMei1 above, so the two
                    // columns stay the same width.
                    if (opeHeader[0].Key3 == KomokuID.Torihiki)
                    {
                        int keta = opeHeader[0].SysInfo.SyukasakiKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2, opeHeader[0].TorihikisakiDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Syohin)
                    {
                        int keta = opeHeader[0].IsScd ? opeHeader[0].SysInfo.SyohinKeta + 2 : 0;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2, opeHeader[0].SyohinMeiDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Bumon || opeHeader[0].Key3 == KomokuID.MeisaiBumon)
                    {
                        int keta = opeHeader[0].SysInfo.BumonKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2, opeHeader[0].BumonDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Tantosya || opeHeader[0].Key3 == KomokuID.MeisaiTantosya)
                    {
                        int keta = opeHeader[0].SysInfo.TantosyaKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2, opeHeader[0].TantosyaDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.SyohinKubun1 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun2 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun3 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun4 ||
                      opeHeader[0].Key3 == KomokuID.SyohinKubun5)
                    {
                        int keta = opeHeader[0].SysInfo.SyohinKubunKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2, opeHeader[0].SyohinKubunDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Soko)
                    {
                        int keta = opeHeader[0].SysInfo.SokoKeta + 2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2,
                                                                                            opeHeader[0].SokoDisplayDigits + keta);
                    }
                    else if (opeHeader[0].Key3 == KomokuID.Project)
                    {
                        int keta = 18;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(opeRow.Key3Mei2,
                                                                                            opeHeader[0].ProjectDisplayDigits + keta);
                    }
                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    if (opeHeader[0].Key3 == KomokuID.Syohin)
                    {
                        // When IsScd is set, product name 2 is indented by SyohinKeta + 2 spaces,
                        // the same amount the code reserves in Key3CodeMei1; for example 13 code
                        // digits give 15 spaces. Without IsScd there is no indent.
                        string lMarginDispSyohinMei2 = opeHeader[0].IsScd ? string.Empty.PadLeft(opeHeader[0].SysInfo.SyohinKeta + 2) : string.Empty;
                        context.Item.Value = lMarginDispSyohinMei2 + KomokuEdit.GetDisplayDigitText(opeRow.SyohinMei2, opeHeader[0].SyohinMei2DisplayDigits);
                    }
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    if (opeHeader[0].Key3 == KomokuID.Syohin)
                    {
                        // The spec, color and size line uses the same indent rule as product name
                        // 2, and EditKikakuColorSize builds the text from the three values and the
                        // condition.
                        string lMarginDispKikakuColorSize = opeHeader[0].IsScd ? string.Empty.PadLeft(opeHeader[0].SysInfo.SyohinKeta + 2) : string.Empty;
                        context.Item.Value = lMarginDispKikakuColorSize
                                                                + KomokuEdit.EditKikakuColorSize(opeRow.KikakuKataban, opeRow.Color, opeRow.Size, opeHeader[0]);
                    }
                }
            }
        }

        #endregion

        #region "項目開始時の場合 Excel"

        /// <summary>
        /// ExcelDataSourceへの出力。
        /// </summary>
        /// <param name="context">割り当て情報</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Text items are skipped and only Textbox items are filled here; items not matched
            // below keep the value the base gave them.
            base.OnBeginItemExcel(context);

            if (!string.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass != OutputClass.Text)
            {
                if (context.Item.OutputClass == OutputClass.Textbox)
                {
                    var opeHeader = context.Header as List<BES2400Condition>;
                    var opeRow = context.Record as S2400OutputEntity;
                    if (context.Item.Name == "DataKubun")
                    {
                        // DataKubun is written as its integer value, so Excel gets a number and
                        // not the enum name.
                        context.Item.Value = (int)opeRow.DataKubun;
                    }
                    else if (context.Item.Name == "Key1Code")
                    {
                        // When key 1 holds a lot key, its code column takes the product code from
                        // the row; otherwise the base value stays.
                        if (opeHeader[0].Key1ContainsLotKey)
                        {
                            context.Item.Value = opeRow.SyohinCode;
                        }
                    }
                    else if (context.Item.Name == "Key1Mei1")
                    {
                        if (opeHeader[0].Key1ContainsLotKey)
                        {
                            context.Item.Value = opeRow.Key1Mei1;
                        }
                    }
                    else if (context.Item.Name == "Key1Mei2")
                    {
                        switch (opeHeader[0].Key1)
                        {
                            case KomokuID.Lot:
                                // For a lot key the code is treated as the product code, one more
                                // character, then the lot, so the lot is taken from SyohinKeta +
                                // 1. For example, with SyohinKeta 5, "ABCDE-L01" gives "L01". A
                                // code no longer than SyohinKeta gives an empty string.
                                if (opeRow.Key1Code.Length > opeHeader[0].SysInfo.SyohinKeta)
                                {
                                    context.Item.Value = opeRow.Key1Code.Substring(opeHeader[0].SysInfo.SyohinKeta + 1);
                                }
                                else
                                {
                                    context.Item.Value = string.Empty;
                                }
                                break;
                            case KomokuID.LotLimit:
                                // An empty lot limit becomes a blank cell; any other date is
                                // written as its integer form.
                                if (opeRow.LotLimit == IntDate.Empty)
                                {
                                    context.Item.Value = string.Empty;
                                }
                                else
                                {
                                    context.Item.Value = (int)opeRow.LotLimit;
                                }
                                break;
                        }
                    }
                    else if (context.Item.Name == "Key2Code")
                    {
                        if (opeHeader[0].Key2ContainsLotKey)
                        {
                            context.Item.Value = opeRow.SyohinCode;
                        }
                    }
                    else if (context.Item.Name == "Key2Mei1")
                    {
                        if (opeHeader[0].Key2ContainsLotKey)
                        {
                            // 集計コードが商品の場合は、Key1Mei1に商品名が入っている。
                            if (opeHeader[0].Key1 == KomokuID.Syohin || opeHeader[0].Key1ContainsLotKey)
                            {
                                context.Item.Value = opeRow.Key1Mei1;
                            }
                            else
                            {
                                context.Item.Value = opeRow.Key2Mei1;
                            }
                        }
                    }
                    else if (context.Item.Name == "Key2Mei2")
                    {
                        switch (opeHeader[0].Key2)
                        {
                            case KomokuID.Lot:
                                // 集計コードが商品の場合
                                if (opeHeader[0].Key1 == KomokuID.Syohin || opeHeader[0].Key1ContainsLotKey)
                                {
                                    context.Item.Value = opeRow.Key2Code;
                                }
                                else
                                {
                                    if (opeRow.Key2Code.Length > opeHeader[0].SysInfo.SyohinKeta)
                                    {
                                        context.Item.Value = opeRow.Key2Code.Substring(opeHeader[0].SysInfo.SyohinKeta + 1);
                                    }
                                    else
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                }
                                break;
                            case KomokuID.LotLimit:
                                if (opeRow.LotLimit == IntDate.Empty)
                                {
                                    context.Item.Value = string.Empty;
                                }
                                else
                                {
                                    context.Item.Value = (int)opeRow.LotLimit;
                                }
                                break;
                        }
                    }
                    else if (context.Item.Name == "Key3Code")
                    {
                        if (opeHeader[0].Key3ContainsLotKey)
                        {
                            context.Item.Value = opeRow.SyohinCode;
                        }
                    }
                    else if (context.Item.Name == "Key3Mei1")
                    {
                        if (opeHeader[0].Key3ContainsLotKey)
                        {
                            // 集計コードが商品の場合
                            if (opeHeader[0].Key1 == KomokuID.Syohin || opeHeader[0].Key1ContainsLotKey)
                            {
                                context.Item.Value = opeRow.Key1Mei1;
                            }
                            else if (opeHeader[0].Key2 == KomokuID.Syohin || opeHeader[0].Key2ContainsLotKey)
                            {
                                context.Item.Value = opeRow.Key2Mei1;
                            }
                            else
                            {
                                context.Item.Value = opeRow.Key3Mei1;
                            }
                        }
                    }
                    else if (context.Item.Name == "Key3Mei2")
                    {
                        var condition = opeHeader[0];
                        switch (opeHeader[0].Key3)
                        {
                            case KomokuID.Lot:
                                // Key3Code is written whole if key 1 or key 2 is a product or
                                // holds a lot key; only when neither is true is the product-code
                                // prefix removed.
                                if (opeHeader[0].Key1 == KomokuID.Syohin ||
                                  opeHeader[0].Key2 == KomokuID.Syohin ||
                                  condition.Key1ContainsLotKey ||
                                  condition.Key2ContainsLotKey)
                                {
                                    context.Item.Value = opeRow.Key3Code;
                                }
                                else
                                {
                                    if (opeRow.Key3Code.Length >
                                      opeHeader[0].SysInfo.SyohinKeta)
                                    {
                                        context.Item.Value =
                                          opeRow.Key3Code.Substring(opeHeader[0].SysInfo.SyohinKeta + 1);
                                    }
                                    else
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                }
                                break;
                            case KomokuID.LotLimit:
                                if (opeRow.LotLimit == IntDate.Empty)
                                {
                                    context.Item.Value = string.Empty;
                                }
                                else
                                {
                                    context.Item.Value = (int)opeRow.LotLimit;
                                }
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 改頁するかを識別
        /// </summary>
        /// <param name="context">割り当て情報</param>
        /// <returns>true: 改頁する</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output is one continuous sheet, so it never asks for a new page.
            if (context.OutputType == OutputType.DisplayForExcel)
            {
                return false;
            }

            var row1 = context.Record as S2400OutputEntity;
            // On the last record the peeked record is null, so no page break is requested after
            // it.
            var row2 = context.PeekNextRecord() as S2400OutputEntity;

            if (row1 != null && row2 != null)
            {
                // キー１合計の後は、期間合計が続く場合を除いて改頁する
                if (row1.DataKubun == BES2400.DataKubunType.Key1Total &&
                  row2.DataKubun != BES2400.DataKubunType.KikanTotal)
                {
                    return true;
                }
            }

            return false;
        }

        #region Excel見出し設定

        /// <summary>
        /// エクセルコード項目見出しを設定します
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Bunrui uses its bare name, and lot keys are headed as product code. Every other key
            // gets its name with "コード" added.
            var name = sysInfo.GetName(key, false);
            var caption = string.Empty;

            switch (key)
            {
                case KomokuID.Bunrui:
                    caption = name;
                    break;
                case KomokuID.Lot:
                case KomokuID.LotLimit:
                    caption = "商品コード";
                    break;
                default:
                    caption = name + "コード";
                    break;

            }
            return caption;
        }

        /// <summary>
        /// エクセル名マスタ1項目見出しを設定します
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {

            string name;
            var caption = string.Empty;
            // Bunrui gets no name heading, Torihiki gets "名１", and lot keys get a product-name
            // heading. Other keys get their name with "名" added.
            name = sysInfo.GetName(key, false); ;
            switch (key)
            {
                case KomokuID.Bunrui:
                    caption = string.Empty;
                    break;
                case KomokuID.Torihiki:
                    caption = name + "名１";
                    break;
                case KomokuID.Lot:
                case KomokuID.LotLimit:
                    caption = "商品名";
                    break;
                default:
                    caption = name + "名";
                    break;

            }
            return caption;
        }


        /// <summary>
        /// エクセル名マスタ2項目見出しを設定します
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Lot keys take their second-name heading from EditBunruiId with trailing spaces
            // removed; all others get the key name with "名２" added.
            if (key == KomokuID.Lot ||
              key == KomokuID.LotLimit)
            {
                return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            }
            else
            {

                return sysInfo.GetName(key, false) + "名２";
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// 商品名2行か
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="syohinMei2">商品名2</param>
        /// <returns></returns>
        protected bool HasSyohinMei2Row(BES2400Condition condition, string syohinMei2)
        {
            // True only when the product name 2 option is on and this row has a non-empty second
            // name.
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// 規格行印刷か
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        protected bool HasKikakuRow(BES2400Condition condition, S2400OutputEntity dataRow)
        {
            // True when at least one of spec, color or size is both enabled in the condition and
            // non-empty on the row.
            return (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban)) ||
                      (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color)) ||
                      (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size));
        }

        #endregion
    }
}
