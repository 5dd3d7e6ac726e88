/*
 * Fills the H5300 report's label cells. For each value item whose column is Label1 to Label4, it
 * takes the matching label from the current H5300OutputEntity record. It then writes postcode,
 * address or name text into the item, chosen by the suffix of the item's name. Row types are not
 * assigned here and page breaks are never requested, so layout flow is left to the base class. The
 * page-start and item-print hooks add nothing beyond the base behaviour.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300:[沖縄貨物運送 指定代引送状管理表]帳票出力Document基底クラスです
    /// </summary>
    class H5300OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH5300Condition>
    {
        /// <summary>
        /// 行タイプキー
        /// </summary>
        protected static class H5300RowType
        {
            /// <summary>コード</summary>
            public const string RowKey2 = "RowKey2";
            /// <summary>Default</summary>
            public const string RowDefault = "RowDefault";
            /// <summary>[順-外]明細</summary>
            public const string RowJunigai = "RowJunigai";
            /// <summary>コード合計</summary>
            public const string RowKey2Total = "RowKey2Total";
            /// <summary>集計</summary>
            public const string RowKey1Total = "RowKey1Total";
            /// <summary>期間合計</summary>
            public const string RowKikanTotal = "RowKikanTotal";
        }

        /// <summary>
        /// 帳票出力Documentクラスコンストラクター
        /// </summary>
        public H5300OutputDocumentBase()
        {
        }

        #region PublicMethod

        /// <summary>
        /// 印刷処理を開始するときに呼出される
        /// </summary>
        /// <param name="context">中で使用するDocumentContext</param>
        protected override void OnBeginPage(DocumentContext context)
        {
        }

        /// <summary>
        /// 行タイプを指定します。
        /// </summary>
        /// <param name="context">現在使用している DocumentContext</param>
        protected override void SetRowType(DocumentContext context)
        {
            //※複雑になるので、ここではタイプを指定しない
        }

        /// <summary>
        /// Runs the base handling first. For ItemValue items it then replaces the value taken from
        /// the record with text from one of the four labels.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // The record is read as H5300OutputEntity, which holds the four labels Label1 to
            // Label4.
            var recordList = context.Record as H5300OutputEntity;

            switch (context.Item.OutputClass)
            {
                //注意：アイテム値の入れ替え
                case OutputClass.ItemValue:
                        // This is a scratch label entity. For a column outside Label1 to Label4 it
                        // stays as newly constructed, and the name checks below still read from
                        // it.
                        var BEH5300 = new H5300LabelEntity();

                        switch (context.Item.ColumnName)
                        {
                            case "Label1":
                                // A missing label ends the method early, so the item keeps
                                // whatever value the base call left.
                                if (recordList.Label1 == null)
                                {
                                    return;
                                }
                                else
                                {
                                    // The record's label is passed to CopyTo with the scratch
                                    // entity as target, and every name check below reads from that
                                    // entity.
                                    recordList.Label1.CopyTo(BEH5300);
                                    break;
                                }
                            case "Label2":
                                if (recordList.Label2 == null)
                                {
                                    return;
                                }
                                else
                                {
                                    recordList.Label2.CopyTo(BEH5300);
                                    break;
                                }
                            case "Label3":
                                if (recordList.Label3 == null)
                                {
                                    return;
                                }
                                else
                                {
                                    recordList.Label3.CopyTo(BEH5300);
                                    break;
                                }
                            case "Label4":
                                if (recordList.Label4 == null)
                                {
                                    return;
                                }
                                else
                                {
                                    recordList.Label4.CopyTo(BEH5300);
                                    break;
                                }
                            default:
                                break;
                        }

                        // Item names are the column name plus a field suffix. For example, column
                        // Label2 with item Label2YubinBango receives the postcode of label 2,
                        // formatted by ConvertPostCode. Only one suffix can match a given name.
                        if (context.Item.Name == context.Item.ColumnName + "YubinBango")
                        {
                            context.Item.Value = PelrinixStringTool.ConvertPostCode(BEH5300.YubinBango);
                        }
                        if (context.Item.Name == context.Item.ColumnName + "Jyusyo1")
                        {
                            context.Item.Value = BEH5300.Jyusyo1;
                        }
                        if (context.Item.Name == context.Item.ColumnName + "Jyusyo2")
                        {
                            //住所1が空白の場合は、空白をつけずに表示
                            if (PelrinixStringTool.IsNullOrEmpty(BEH5300.Jyusyo1))
                            {
                                context.Item.Value = BEH5300.Jyusyo2;
                            }
                            else
                            {
                                // With Jyusyo1 "A" and Jyusyo2 "B" the item shows two spaces and
                                // then B. When Jyusyo1 is null or empty, B appears without the
                                // indent.
                                context.Item.Value = new string(' ', 2) + BEH5300.Jyusyo2;
                            }
                        }
                        if (context.Item.Name == context.Item.ColumnName + "Mei1")
                        {
                            context.Item.Value = BEH5300.Mei1;
                        }
                        if (context.Item.Name == context.Item.ColumnName + "Mei2")
                        {
                            context.Item.Value = BEH5300.Mei2;
                        }
                        if (context.Item.Name == context.Item.ColumnName + "Mei3")
                        {
                            context.Item.Value = BEH5300.Mei3;
                        }
                    break;
                // Other output classes keep the value set by the base call.
                default:
                    break;
            }
        }

        /// <summary>
        /// Only defers to the base class; no item-level print adjustment is made.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
        }

        /// <summary>
        /// 改頁が必要かどうか
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            var currentRecord = context.Record;
            var nextCrystalRecord = context.PeekNextRecord();

            // Always answers false, so this document never asks for a page break between records.
            return false;
        }

        #endregion
    }
}
