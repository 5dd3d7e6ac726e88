using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 未読のデジタルインボイスを送信元（事業者登録番号）ごとにまとめ、受信する送信元の選択を持ちます。
    /// 保存済みの受信対象（ログオンユーザーの分）に含まれる送信元は、はじめから選択されています。
    /// </summary>
    internal class UnreadDataManager
    {
        /// <summary>送信元ごとの行です。</summary>
        internal class Row
        {
            /// <summary>事業者登録番号</summary>
            public string Number { get; set; }

            /// <summary>事業者名</summary>
            public string Name { get; set; }

            /// <summary>未読の文書</summary>
            public List<Data> Documents { get; } = new List<Data>();

            /// <summary>いちばん新しい到着日時</summary>
            public DateTime LatestDeliveredTime => Documents.Max(document => document.DeliveredTime);

            /// <summary>保存済みの受信対象（なければ null）</summary>
            public BEReceivedEInvoiceTarget SavedTarget { get; set; }

            /// <summary>受信するか</summary>
            public bool Checked { get; set; }
        }

        private readonly int m_LogOnUserId;

        public UnreadDataManager(IEnumerable<Data> unreadDetailDatas,
                IEnumerable<BEReceivedEInvoiceTarget> currentSavedTargets,
                int logOnUserId,
                Func<BEInvoiceIssuerCondition, List<Announcement>> findInvoiceIssuers,
                KoyomiMode mode,
                BENewReceptionCondition condition)
        {
            m_LogOnUserId = logOnUserId;
            KoyomiMode = mode;

            var saved = (currentSavedTargets ?? Enumerable.Empty<BEReceivedEInvoiceTarget>())
                .Where(target => target.CheckAreaUserId == logOnUserId)
                .GroupBy(target => target.BusinessRegistrationNumber)
                .ToDictionary(group => group.Key, group => group.First());

            var rows = new List<Row>();
            foreach (var document in unreadDetailDatas ?? Enumerable.Empty<Data>())
            {
                string number = GetNumber(document);
                var row = rows.FirstOrDefault(item => item.Number == number);
                if (row == null)
                {
                    BEReceivedEInvoiceTarget target;
                    saved.TryGetValue(number, out target);
                    row = new Row { Number = number, SavedTarget = target, Checked = target != null, Name = target?.BusinessRegistrationName ?? string.Empty };
                    rows.Add(row);
                }
                row.Documents.Add(document);
            }

            SetIssuerNames(rows.Where(row => string.IsNullOrEmpty(row.Name)).ToList(), findInvoiceIssuers);
            Rows = Sort(rows, condition?.SortType ?? BENewReceptionCondition.SortOrderType.SentDate);
        }

        /// <summary>表示する行</summary>
        public List<Row> Rows { get; }

        /// <summary>日付の表示に使う暦</summary>
        public KoyomiMode KoyomiMode { get; }

        /// <summary>受信する送信元が選ばれているか</summary>
        public bool ExistCheckedData => Rows.Any(row => row.Checked);

        /// <summary>選択が保存済みの受信対象と異なるか</summary>
        public bool ExistChangeTargetSaved => Rows.Any(row => row.Checked != (row.SavedTarget != null));

        /// <summary>受信する文書と、その送信元の受信対象を返します。</summary>
        public Dictionary<Data, BEReceivedEInvoiceTarget> RetrieveCheckedData()
        {
            var result = new Dictionary<Data, BEReceivedEInvoiceTarget>();
            foreach (var row in Rows.Where(item => item.Checked))
            {
                var target = row.SavedTarget ?? CreateTarget(row);
                row.Documents.ForEach(document => result[document] = target);
            }
            return result;
        }

        /// <summary>新しく保存する受信対象（選ばれたが保存されていない送信元）を返します。</summary>
        public List<BEReceivedEInvoiceTarget> RetrieveCreateTargets()
        {
            return Rows.Where(row => row.Checked && row.SavedTarget == null).Select(CreateTarget).ToList();
        }

        /// <summary>削除する受信対象（保存されているが選ばれていない送信元）を返します。</summary>
        public List<BEReceivedEInvoiceTarget> RetrieveDeleteTargets()
        {
            return Rows.Where(row => !row.Checked && row.SavedTarget != null).Select(row => row.SavedTarget).ToList();
        }

        private BEReceivedEInvoiceTarget CreateTarget(Row row)
        {
            return new BEReceivedEInvoiceTarget
            {
                BusinessRegistrationNumber = row.Number,
                BusinessRegistrationName = row.Name ?? string.Empty,
                CheckAreaUserId = m_LogOnUserId
            };
        }

        private static string GetNumber(Data document)
        {
            try
            {
                return document.BusinessRegistrationNumber;
            }
            catch (EInvoiceException)
            {
                // 変換できない方式の送信元は、送信元IDのまま扱う
                return document.PeppolSenderId ?? string.Empty;
            }
        }

        private static void SetIssuerNames(List<Row> rows, Func<BEInvoiceIssuerCondition, List<Announcement>> findInvoiceIssuers)
        {
            var numbers = rows.Select(row => row.Number).Where(number => number.StartsWith("T")).Distinct().ToList();
            if (findInvoiceIssuers == null || numbers.Count == 0)
            {
                return;
            }
            List<Announcement> found;
            try
            {
                found = findInvoiceIssuers(new BEInvoiceIssuerCondition { RegistrationNumberCollection = numbers }) ?? new List<Announcement>();
            }
            catch (Exception ex) when (ex is EInvoiceException || ex is System.Net.WebException || ex is AggregateException)
            {
                // 公表システムに問い合わせられないときは名前なしで表示する
                return;
            }
            foreach (var row in rows)
            {
                row.Name = found.FirstOrDefault(item => item.RegistratedNumber == row.Number)?.Name ?? row.Name;
            }
        }

        private static List<Row> Sort(List<Row> rows, BENewReceptionCondition.SortOrderType sortType)
        {
            switch (sortType)
            {
                case BENewReceptionCondition.SortOrderType.Text:
                    return rows.OrderBy(row => row.Name).ThenBy(row => row.Number).ToList();
                case BENewReceptionCondition.SortOrderType.RegistrationNumber:
                    return rows.OrderBy(row => row.Number).ToList();
                default:
                    return rows.OrderByDescending(row => row.LatestDeliveredTime).ThenBy(row => row.Number).ToList();
            }
        }
    }
}
