/*
 * Holds one KoyomiMode and converts implicitly to and from it, and also to CalendarStyle, so a
 * NengoMode can be passed wherever either of those types is expected.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 会社の暦（システム管理情報の年号：西暦・和暦）です。帳票は暦として比べ・出力の見出しに渡し（KoyomiMode）、
    /// 日付の入力欄の表示にも使う（CalendarStyle）ので、どちらにもそのまま変わります。
    /// </summary>
    [Serializable]
    public struct NengoMode
    {
        /// <summary>
        /// default(NengoMode) leaves this field as default(KoyomiMode).
        /// </summary>
        private readonly KoyomiMode m_Koyomi;

        /// <summary>コンストラクタ</summary>
        public NengoMode(KoyomiMode koyomi)
        {
            this.m_Koyomi = koyomi;
        }

        /// <summary>暦</summary>
        public static implicit operator KoyomiMode(NengoMode nengo)
        {
            return nengo.m_Koyomi;
        }

        /// <summary>暦から</summary>
        public static implicit operator NengoMode(KoyomiMode koyomi)
        {
            return new NengoMode(koyomi);
        }

        /// <summary>日付の入力欄の表示（西暦なら西暦、和暦なら和暦）</summary>
        public static implicit operator CalendarStyle(NengoMode nengo)
        {
            // Only Seireki maps to CalendarStyle.Seireki; every other KoyomiMode value becomes
            // Wareki.
            return nengo.m_Koyomi == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
        }

        /// <summary>暦の名前</summary>
        public override string ToString()
        {
            // Prints the KoyomiMode name, the same as the calendar itself.
            return this.m_Koyomi.ToString();
        }
    }
}
