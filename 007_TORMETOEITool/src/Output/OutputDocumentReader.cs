/*
 * Reads the records of an OutputRecords document as one sequence, although they are stored in
 * chunks in InternalDocument. Read opens a CoreEntitiesReader for the chunk at m_ChunkIndex and
 * moves on to later chunks when that one runs out. PeekPreviousRecord and PeekNextRecord look
 * across chunk boundaries without moving the position. A record passed to ExchageRecord stands in
 * for the current record in GetRecord and GetValue. Apart from Read, only the two Peek methods
 * check for the null m_CoreReader that exists before the first Read.
 */
using System;
 
namespace TORMETO.OutputTools
{
    class OutputDocumentReader
    {
        private OutputRecords m_Document;
        private CoreEntitiesReader m_CoreReader;
        private CoreEntityReader m_CoreRecordReader;
        /// <summary>
        /// -1 means no chunk is open yet; the first Read raises it to 0 before creating a reader.
        /// </summary>
        private int m_ChunkIndex = -1;
 
        public OutputDocumentReader(OutputRecords document)
        {
            this.m_Document = document;
        }
 
        internal int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }
 
        public bool Read()
        {
            // Restored below if no later record exists, so a failed Read leaves ChunkIndex as it
            // was on entry.
            int iniIndex = this.m_ChunkIndex;
            if (this.m_CoreReader == null)
            {
                this.m_ChunkIndex++;
                CreateCoreReader();
            }
            bool result;
            result = this.m_CoreReader.Read();
            if (result)
            {
                return true;
            }
            // The current chunk is exhausted, so later chunks are tried in turn and empty ones are
            // skipped. With chunks holding 2, 0 and 3 records, the third Read finds chunk 0 done,
            // reads nothing from chunk 1, and returns chunk 2's first record with ChunkIndex 2.
            this.m_ChunkIndex++;
            while (this.m_ChunkIndex < this.m_Document.InternalDocument.Count)
            {
                this.CreateCoreReader();
                if (this.m_CoreReader.Read())
                {
                    result = true;
                    break;
                }
                this.m_ChunkIndex++;
            }
            if (!result)
            {
                this.m_ChunkIndex = iniIndex;
            }
            return result;
        }
 
        public object GetRecord()
        {
            if (this.m_CoreRecordReader != null)
            {
                return this.m_CoreRecordReader.Target;
            }
            return this.m_CoreReader.GetRecord();
        }
 
        public object PeekPreviousRecord()
        {
            if (this.m_CoreReader == null)
            {
                return null;
            }
            // At the start of the current chunk, this falls back to the last record of the nearest
            // earlier chunk that has one. Each fallback reader is newly built, so the current
            // position does not move.
            object record = this.m_CoreReader.PeekPreviousRecord();
            if (record == null)
            {
                int num = this.m_ChunkIndex - 1;
                while (record == null && 0 <= num)
                {
                    record = this.CoreEntitiesReader(num).PeekLastRecord();
                    num--;
                }
            }
            return record;
        }
 
        public object PeekNextRecord()
        {
            if (this.m_CoreReader == null)
            {
                return null;
            }
            object record = this.m_CoreReader.PeekNextRecord();
            if (record == null)
            {
                // Mirrors the backward scan: it returns the first record of the next non-empty
                // chunk, or null after the last chunk.
                int num = this.m_ChunkIndex + 1;
                while (record == null && num < this.m_Document.InternalDocument.Count)
                {
                    record = this.CoreEntitiesReader(num).PeekFirstRecord();
                    num++;
                }
            }
            return record;
        }
 
        public void ExchageRecord(object record)
        {
            // The substitute is cleared only by CreateCoreReader. It keeps answering through Reads
            // within the same chunk and is dropped when Read opens another chunk.
            this.m_CoreRecordReader = new CoreEntityReader(record);
        }
 
        /// <summary>
        /// Puts a record right after the current one, so the next Read returns it.
        /// </summary>
        public void InsertNextRecord(object record)
        {
            this.m_CoreReader.InsertNextRecord(record);
        }

        /// <summary>
        /// Puts a record before the current one; it becomes the current record.
        /// </summary>
        public void InsertCurrentRecord(object record)
        {
            this.m_CoreReader.InsertCurrentRecord(record);
        }
 
        public object GetValue(string itemName)
        {
            if (this.m_CoreRecordReader != null)
            {
                return this.m_CoreRecordReader.GetItemValue(itemName);
            }
            return this.m_CoreReader.GetValue(itemName);
        }
 
        internal object GetPreviousValue(string itemName)
        {
            // Unlike PeekPreviousRecord, this stays inside the current chunk and ignores a
            // substituted record, so it gives null at a chunk's first record.
            object record = this.m_CoreReader.PeekPreviousRecord();
            if (record == null)
            {
                return null;
            }
            CoreEntityReader coreEntityReader = new CoreEntityReader(record);
            return coreEntityReader.GetItemValue(itemName);
        }
 
        internal object GetNextValue(string itemName)
        {
            object record = this.m_CoreReader.PeekNextRecord();
            if (record == null)
            {
                return null;
            }
            CoreEntityReader coreEntityReader = new CoreEntityReader(record);
            return coreEntityReader.GetItemValue(itemName);
        }
 
        private void CreateCoreReader()
        {
            this.m_CoreReader = this.CoreEntitiesReader(this.m_ChunkIndex);
            this.m_CoreRecordReader = null;
        }
 
        private CoreEntitiesReader CoreEntitiesReader(int index)
        {
            object source = this.m_Document.InternalDocument[index];
            return new CoreEntitiesReader(source);
        }
    }
}
