using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskFile : BusinessEntityBase
    {
        public string AppId { get; set; }
        public DateTime CreateTime { get; set; }
        public string DataAreaName { get; set; }
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
        public int Id { get; set; }
        public string LocalFileName { get; set; }
        public string ProgramId { get; set; }
        public string SystemUserId { get; set; }
        public int TaskId { get; set; }
        public string Text { get; set; }
        public DateTime UpdateTime { get; set; }
        public bool IsChanged { get; set; }
        public bool IsCreated { get; set; }
    }
}
