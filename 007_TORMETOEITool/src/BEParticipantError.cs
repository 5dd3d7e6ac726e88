using System;
using System.Runtime.Serialization;


namespace TORMETO.EITool
{
    /// <summary>
    /// eDOC参加者エラー情報の値を保持する
    /// </summary>
    [DataContract()]
    public class BEParticipantError
    {
        /// <summary>
        /// タイムスタンプ
        /// </summary>
        [DataMember(Name = "timestamp")]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// HTTPステータス
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }

        /// <summary>
        /// エラー内容
        /// </summary>
        [DataMember(Name = "error")]
        public string Error { get; set; }
    }
}
