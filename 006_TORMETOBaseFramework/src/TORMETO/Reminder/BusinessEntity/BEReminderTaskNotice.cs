using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    /// <summary>
    /// お知らせタスクの宛先です。データ領域ごとに、その領域の利用者をメンバーにしたタスクを作ります。
    /// </summary>
    [Serializable]
    public class BEReminderTaskNotice : BusinessEntityBase
    {
        /// <summary>宛先のデータ領域。</summary>
        public List<string> DataAreaNames { get; set; } = new List<string>();

        /// <summary>宛先の利用者の認証方式。null ならすべて。</summary>
        public ApplicationCertifyType? CertifyType { get; set; }

        /// <summary>宛先の利用者の種類。</summary>
        public ReminderNoticeUserType UserType { get; set; }
    }
}
