using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 未読デジタルインボイス表（UnreadDocumentTable）の列を作ります。
    /// </summary>
    static class UnreadDocumentTableDesigner
    {
        public static class BodyCellNameCollection
        {
            public const string Check = "CheckBodyCell";
            public const string Number = "NumberBodyCell";
            public const string Name = "NameBodyCell";
            public const string Count = "CountBodyCell";
            public const string DeliveredTime = "DeliveredTimeBodyCell";
        }

        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            // 見出しとボディは同じ順・同じ幅で並べる
            yield return TableElementFactory.CreateFixTextColumn("CheckHeaderColumn", "CheckHeaderCell", "受信", 7f);
            yield return TableElementFactory.CreateFixTextColumn("NumberHeaderColumn", "NumberHeaderCell", "事業者登録番号", 17f);
            yield return TableElementFactory.CreateFixTextColumn("NameHeaderColumn", "NameHeaderCell", "事業者名", 30f);
            yield return TableElementFactory.CreateFixTextColumn("CountHeaderColumn", "CountHeaderCell", "件数", 7f);
            yield return TableElementFactory.CreateFixTextColumn("DeliveredTimeHeaderColumn", "DeliveredTimeHeaderCell", "到着日時", 20f);
        }

        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            yield return TableElementFactory.CreateBooleanColumn("CheckBodyColumn", 7f, BodyCellNameCollection.Check, true);
            yield return TableElementFactory.CreateTextColumn("NumberBodyColumn", 17f, BodyCellNameCollection.Number, StringAlignment.Near);
            yield return TableElementFactory.CreateTextColumn("NameBodyColumn", 30f, BodyCellNameCollection.Name, StringAlignment.Near);
            yield return TableElementFactory.CreateNumberColumn("CountBodyColumn", 7f, BodyCellNameCollection.Count);
            yield return TableElementFactory.CreateTextColumn("DeliveredTimeBodyColumn", 20f, BodyCellNameCollection.DeliveredTime, StringAlignment.Near);
        }
    }
}
