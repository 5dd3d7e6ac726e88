/*
 * Carries one journal header: its ID, date, slip number, journal and management classes, input
 * metadata, and three spare integers, three spare amounts and three spare strings. Every string
 * property starts as an empty string and both DateTime properties start as DateTime.MinValue. A
 * new header therefore holds no null text, and an unfilled time reads as MinValue.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金仕訳帳の仕訳ヘッダー
    /// </summary>
    [Serializable]
    public class BEFundsJournalBookHeader : BusinessEntityBase, ICloneable
    {
        /// <summary>仕訳ヘッダーID</summary>
        public int JournalHeaderId { get; set; }

        /// <summary>日付</summary>
        public IntDate Date { get; set; }

        /// <summary>伝票番号</summary>
        public int Number { get; set; }

        /// <summary>仕訳区分</summary>
        public JournalClass JournalClass { get; set; }

        /// <summary>管理区分</summary>
        public ManageClass ManageClass { get; set; }

        /// <summary>入力日時</summary>
        public DateTime InputDateTime { get; set; } = DateTime.MinValue;

        /// <summary>入力プログラム</summary>
        public InputProgramClass InputProgramClass { get; set; }

        /// <summary>入力方法</summary>
        public JournalInputMode InputMode { get; set; }

        /// <summary>入力モジュール名</summary>
        public string InputModuleName { get; set; } = string.Empty;

        /// <summary>予備1</summary>
        public int Reserve1 { get; set; }

        /// <summary>予備2</summary>
        public int Reserve2 { get; set; }

        /// <summary>予備3</summary>
        public int Reserve3 { get; set; }

        /// <summary>予備金額1</summary>
        public decimal ReserveMoney1 { get; set; }

        /// <summary>予備金額2</summary>
        public decimal ReserveMoney2 { get; set; }

        /// <summary>予備金額3</summary>
        public decimal ReserveMoney3 { get; set; }

        /// <summary>予備文字列1</summary>
        public string ReserveString1 { get; set; } = string.Empty;

        /// <summary>予備文字列2</summary>
        public string ReserveString2 { get; set; } = string.Empty;

        /// <summary>予備文字列3</summary>
        public string ReserveString3 { get; set; } = string.Empty;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>複製</summary>
        public new BEFundsJournalBookHeader Clone()
        {
            // Calls base.Clone and casts the result. Because new hides the base Clone, callers get
            // a BEFundsJournalBookHeader without casting themselves.
            return (BEFundsJournalBookHeader)base.Clone();
        }

        /// <summary>
        /// The explicit ICloneable implementation lets code that holds the object as ICloneable
        /// reach the same typed Clone above.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
