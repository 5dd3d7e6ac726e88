/*
 * Drives the record and item output of the transfer list report for print and Excel. It has two
 * layouts, picked from the first condition in the header list: the amount-statement detail layout
 * and a general list layout. SetRowType maps each record's data kind to a row template name, the
 * item hooks fill or cancel header and row fields from the header conditions and the current
 * record, and NeedToNextPage decides page breaks. The page number m_Page is shared state: it is
 * reset when the document starts, taken from the record's KeiCount at each page start in the
 * detail layout, and printed by the Page item. Excel output never breaks pages.
 */
using System.Collections.Generic;

using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES6700;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// The row-type constants below name the templates that SetRowType assigns; RowBlank2 is
    /// assigned by the derived document for padding, not by SetRowType.
    /// </summary>
    internal class S6700OutputDocumentBase : PelrinixReportOutputDocumentBase<BES6700Condition>
    {
        #region 定数

        /// <summary>
        /// 見出し種別を保持します。
        /// </summary>
        protected static class S6700RowType
        {
            /// <summary>
            /// 会社口座名称
            /// </summary>
            public const string RowKaisyaKozaMei = "RowKaisyaKozaMei";
            /// <summary>
            /// データ行
            /// </summary>
            public const string RowDefault = "RowDefault";
            /// <summary>
            /// 頁計行
            /// </summary>
            public const string RowPageTotal = "RowPageTotal";
            /// <summary>
            /// 会社口座計行
            /// </summary>
            public const string RowKaisyaKozaTotal = "RowKaisyaKozaTotal";
            /// <summary>
            /// 期間計行
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";

            /// <summary>
            /// 空行
            /// </summary>
            public const string RowBlank2 = "RowBlank2";

        }

        #endregion


        #region フィールド
        /// <summary>
        /// Page number shown by the Page item in the detail layout; this class only assigns it,
        /// never increments it.
        /// </summary>
        private int m_Page; // 頁番号
        #endregion

        #region コンストラクタ

        public S6700OutputDocumentBase()
        {
        }

        #endregion

        #region オーバーライドメソッド

        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);

            // Cleared at the start of each document so a reused instance does not carry a page
            // number over.
            m_Page = 0;      // 頁番号の初期化
        }

        protected override void OnBeginPage(DocumentContext context)
        {
            List<BES6700Condition> header = context.Header as List<BES6700Condition>;
            // In the detail layout the page number is taken from the first record of the page, and
            // base.OnBeginPage is not called at all; only the general layout uses the base class's
            // page start.
            if (header[0].OutputCategoryType == TORMETO.BaseFramework.OutputCategoryType.KingakuSyoukaisyo && header[0].OutputYoshiki == TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.Syousai)
            {
                S6700OutputEntity entity = context.Record as S6700OutputEntity;
                m_Page = entity.KeiCount;
            }
            else
            {
                base.OnBeginPage(context);
            }

            // シート名称情報
            if (context.OutputType == OutputType.Excel)
            {
                // The sheet name is set for Excel output in both layouts.
                context.SheetName = "振込一覧表";
            }
        }

        protected override void SetRowType(DocumentContext context)
        {
            var entity = context.Record as S6700OutputEntity;
            var header = context.Header;
            // Any data kind not listed here leaves the record's RowType unchanged.
            switch (entity.DataKubun)
            {
                case BES6700.DataKubunType.ShiharaiKaisyaKoza:
                    {
                        entity.RowType = S6700RowType.RowKaisyaKozaMei;
                    }
                    break;
                case BES6700.DataKubunType.Shousai:
                    {
                        entity.RowType = S6700RowType.RowDefault;
                    }
                    break;
                case BES6700.DataKubunType.PageTotal:
                    {
                        entity.RowType = S6700RowType.RowPageTotal;
                    }
                    break;
                case BES6700.DataKubunType.ShiharaiKaisyaKozaTotal:
                    {
                        entity.RowType = S6700RowType.RowKaisyaKozaTotal;
                    }
                    break;
                case BES6700.DataKubunType.KikanTotal:
                    {
                        entity.RowType = S6700RowType.RowKikanTotal;
                    }
                    break;
                default:
                    break;
            }
        }

        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);
            var header = context.Header as List<BES6700Condition>;

            // Items without a name are skipped; for the two total captions the value becomes the
            // record's Kensu, so a Kensu of 12 prints "12".
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.KingakuSyoukaisyoRow)
                {
                    if (context.Item.Name == "KaisyaKozaTotalCaption" || context.Item.Name == "KikanTotalCaption")
                    {
                        var entity = context.Record as S6700OutputEntity;
                        context.Item.Value = entity.Kensu.ToString();
                    }
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // Unnamed items are left untouched. Custom items are header fields and
            // KingakuSyoukaisyoRow items are detail-row fields; each group is then split by the
            // detail-layout test on the first header condition.
            List<BES6700Condition> header = context.Header as List<BES6700Condition>;
            // 汎用項目
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Custom)
                {
                    if (header[0].OutputCategoryType == TORMETO.BaseFramework.OutputCategoryType.KingakuSyoukaisyo && header[0].OutputYoshiki == TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.Syousai)
                    {
                        // ヘッダ関係
                        if (context.Item.Name == "DateYY")
                        {
                            // The year, month and day items are shown only when IsTorikumiShiteibi
                            // is set; otherwise they are cancelled so nothing prints for them.
                            if (header[0].IsTorikumiShiteibi)
                            {
                                // 和暦表示纏わりに関する制御対応(WCで混じっている)=書式除去
                                context.Item.Format = "";
                                // The item format is cleared first, leaving the string returned by
                                // EditDate as the value.
                                context.Item.Value = TORMETO.Pelrinix.ClTools.KomokuEdit.EditDate(KoyomiMode.Seireki, 1, header[0].Furikomibi,
                                    DateDisplayStyle.Nendo, false, false);
                            }
                            else
                            {
                                context.Item.Cancel = true;

                            }
                        }
                        else if (context.Item.Name == "DateMM"
                            || context.Item.Name == "DateDD")
                        {

                            if (header[0].IsTorikumiShiteibi)
                            {
                                // The month and day items both receive the same Furikomibi value.
                                context.Item.Value = header[0].Furikomibi;

                            }
                            else
                            {
                                context.Item.Cancel = true;

                            }
                        }
                        else if (context.Item.Name == "ToriatsukaiKinyukikanMei")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            context.Item.Value = entity.ToriatsukaiKinyukikanMei;
                        }
                        else if (context.Item.Name == "ToriatsukaiKinyukikanShitenMei")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            context.Item.Value = entity.ToriatsukaiKinyukikanShitenMei;

                        }
                        else if (context.Item.Name == "ItakusyaMei")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            context.Item.Value = entity.ItakusyaMei;

                        }
                        else if (context.Item.Name == "ItakusyaMeiKana")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            context.Item.Value = entity.ItakusyaMeiKana;

                        }
                        else if (context.Item.Name == "CompanyTel")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            // The phone number comes from the header's system info, not from the
                            // record.
                            context.Item.Value = header[0].SysInfo.CompanyTel;

                        }
                        else if (context.Item.Name == "Page")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            string page = m_Page.ToString();
                            // Right-aligned to a width of three: page 7 becomes "  7", while
                            // numbers of three or more digits are left as they are.
                            page = page.PadLeft(3, ' ');
                            context.Item.Value = page;

                        }
                        else if (context.Item.Name == "SoPage")
                        {
                            var entity = context.Record as S6700OutputEntity;
                            // A total page count of 1 or less cancels the item, so it appears only
                            // on multi-page output; a SoPage of 2 prints "  2".
                            if (entity.SoPage > 1)
                            {
                                var page = entity.SoPage.ToString();
                                page = page.PadLeft(3, ' ');
                                context.Item.Value = page;
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        if (context.Item.Name == "Key1Title")
                        {
                            // The general layout's title date is edited from Furikomibi, using the
                            // era setting from system info.
                            context.Item.Value = TORMETO.Pelrinix.ClTools.KomokuEdit.EditDate(header[0].SysInfo.Nengo, 0, header[0].Furikomibi,
                                                                      DateDisplayStyle.Seireki, true, true);
                        }
                        if (context.Item.Name == "TitleOther")
                        {
                            // Any other OutputYoto leaves the item's value as it was.
                            if (header[0].OutputYoto == BES6700.OutputYotoType.KinyuKikan)
                            {
                                context.Item.Value = "［総合振込依頼書チェック用］";
                            }
                            else
                            if (header[0].OutputYoto == BES6700.OutputYotoType.Kaisha)
                            {
                                context.Item.Value = "［総合振込データチェック用］";
                            }
                        }
                        // 法人番号
                        else if (context.Item.Name == "HojinBango")
                        {
                            // Corporate number items are cancelled when IsHojinBango is false; the
                            // same flag controls the payee's number among the row items below.
                            if (header[0].IsHojinBango == false)
                            {
                                context.Item.Cancel = true;
                            }
                        }

                        else if (context.Item.Name == "FurikomiCaption")
                        {

                            context.Item.Value =header[0].SysInfo.ShiharaiSyubetsuFurikomiMei;
                        }
                        else if (context.Item.Name == "SonotaCaption")
                        {
                            context.Item.Value = header[0].SysInfo.ShiharaiSyubetsuSonotaMei;
                        }

                    }

                }
                else if (context.Item.OutputClass == OutputClass.KingakuSyoukaisyoRow)
                {
                    var entity = context.Record as S6700OutputEntity;

                    if (header[0].OutputCategoryType == TORMETO.BaseFramework.OutputCategoryType.KingakuSyoukaisyo && header[0].OutputYoshiki == TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.Syousai)
                    {
                        // 明細行関係
                        if (context.Item.Name == "YokinSyumokuFutsu")
                        {

                            // Each of the three marker items prints a circle only when the record
                            // matches; otherwise the item keeps its existing value.
                            if (entity.YokinSyumoku == DepositType.Futsu)
                            {
                                context.Item.Value = "○";
                            }
                        }
                        else if (context.Item.Name == "YokinSyumokuToza")
                        {
                            if (entity.YokinSyumoku == DepositType.Toza)
                            {
                                context.Item.Value = "○";
                            }

                        }
                        else if (context.Item.Name == "DenshinShitei")
                        {
                            if (entity.SokinHoho == RemittanceType.Denshin)
                            {
                                context.Item.Value = "○";
                            }
                        }
                        else if (context.Item.Name == "FurikomiTesuryo")
                        {
                            // The fee column is cancelled on every row when IsFurikomiTesuryo is
                            // false.
                            if (header[0].IsFurikomiTesuryo == false)
                            {
                                context.Item.Cancel = true;
                            }

                        }
                    }
                    else
                    {
                        // 法人番号
                        if (context.Item.Name == "ShiharaisakiHojinBango")
                        {
                            if (header[0].IsHojinBango == false)
                            {
                                // Cancelでなくてよい様ですが、合わせて見ました。
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Mark")
                        {
                            // Mark prints only on records flagged with IsTesuryoSagaku.
                            if (entity.IsTesuryoSagaku == false)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // Among Excel items, only the DataKubun column of row items is set here, to the
            // numeric value of the data kind; named custom items stop after the base call.
            if (string.IsNullOrEmpty(context.Item.Name))
                return;
            if (context.Item.OutputClass == OutputClass.Custom)
                return; // 汎用項目は処理を打ち切る。
            if (context.Item.OutputClass == OutputClass.KingakuSyoukaisyoRow)
            {
                if (context.Item.Name == "DataKubun")
                {
                    var entity = context.Record as S6700OutputEntity;

                    context.Item.Value = (int)entity.DataKubun;
                }
            }
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            //Excel出力の場合、改頁処理を行わない。
            if (context.OutputType == OutputType.Excel)
                return false;

            List<BES6700Condition> header = context.Header as List<BES6700Condition>;
            // Only the detail layout asks for breaks here; in the general layout this override
            // always returns false.
            if (header[0].OutputCategoryType == TORMETO.BaseFramework.OutputCategoryType.KingakuSyoukaisyo && header[0].OutputYoshiki == TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.Syousai)
            {
                var entity = context.Record as S6700OutputEntity;
                var nextEntity = context.PeekNextRecord() as S6700OutputEntity;
                if (entity != null && nextEntity != null)
                {
                    // When a following record exists, break after a page total that precedes a
                    // detail row, and after every company account total.
                    if (entity.DataKubun == DataKubunType.PageTotal && nextEntity.DataKubun == DataKubunType.Shousai)
                    {
                        return true;
                    }
                    if (entity.DataKubun == DataKubunType.ShiharaiKaisyaKozaTotal)
                    {
                        return true;
                    }
                }
                else
                {
                    // On the last record, a company account total also resets m_Page to 0 before
                    // the break.
                    if (entity.DataKubun == DataKubunType.ShiharaiKaisyaKozaTotal)
                    {
                        m_Page = 0;
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        #endregion
    }
}
