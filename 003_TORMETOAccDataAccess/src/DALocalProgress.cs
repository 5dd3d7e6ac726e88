/*
 * Keeps progress records as local files instead of database rows, with one file per ProgressType
 * in a work folder chosen by the application ID and the current logon data area. Each file holds
 * one comma-separated line: type, details, percentage, status and update time, written by
 * ConvertEntityToString and read back by ConvertStringToEntity. Every read and write runs under
 * one static lock object shared by all instances in the process, and inside
 * Tool.ActionWithAggregatedException. Select picks which files to open from the type condition,
 * then filters the loaded records by update time in memory. The update methods do nothing and
 * report a count of 0 when the type's file does not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Progress情報のデータアクセスレイヤーです。
    /// ローカルに保存する場合に使用します。
    /// </summary>
    [ExceptionContext("進捗状況", "DAPRG", ServerLayerType.BusinessProcess)]
    [LoggingContext()]
    [SessionContext(SessionMode.Manual)]
    class DALocalProgress : DAProgress
    {
        #region Public Constructor

        /// <summary>
        /// DALocalProgressクラスのインスタンスを生成します。
        /// </summary>
        public DALocalProgress()
        { }

        #endregion Public Constructor

        #region Public Method

        /// <summary>
        /// 指定条件に合致するProgressのリストを返します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override List<BEProgress> Select(BEProgressCondition beCondition, bool withUpdlock)
        {
            // The type part of the condition decides which files are opened. The update-time part
            // is applied only after the files have been read.
            List<BEProgress> returnValue = new List<BEProgress>();

            List<ProgressType> targetTypes = this.GetTargetProgressType(beCondition);
            // The lock is held across the reads of all target types, so an insert, update or
            // delete made through this class in this process cannot land between two of them.
            lock (s_LockObj)
            {
                targetTypes.ForEach(type =>
                {
                    // Each type is read in its own wrapped action. The return below leaves only
                    // this type's lambda, so a missing file simply adds nothing for that type.
                    Tool.ActionWithAggregatedException(() =>
                    {
                        string filePath = Path.Combine(this.GetDirectoryPath(), this.GetFileName(type));
                        if (!File.Exists(filePath))
                        {
                            return;
                        }

                        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        StreamReader streamReader = new StreamReader(fileStream, this.m_Encoding);

                        string[] lines;
                        // Only the first line is parsed. The writers emit the record with no line
                        // break, so the whole record sits on that line.
                        lines = File.ReadAllLines(filePath, this.m_Encoding);
                        returnValue.Add(ConvertStringToEntity(lines[0]));

                        streamReader.Close();
                        fileStream.Close();
                    });
                });
            }
            // Records whose UpdateTime fails the condition are removed from the list after
            // reading, not skipped while reading.
            this.ReflectWhereCondition(beCondition, returnValue);

            return returnValue;
        }

        /// <summary>
        /// Progressの新規登録をします。
        /// </summary>
        /// <param name="beInsert"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public override BEProgress Insert(BEProgress beInsert)
        {
            // The folder is created on demand. A file already present for the type is treated as a
            // duplicate key. Because the path depends only on the type and the data area, there is
            // at most one record per type in each data area.
            Tool.ActionWithAggregatedException(() =>
            {
                string directoryPath = this.GetDirectoryPath();
                string fileName = this.GetFileName(beInsert.Type);
                string filePath = Path.Combine(directoryPath, fileName);
                lock (s_LockObj)
                {
                    // フォルダが無ければ新規作成する。
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }

                    // 同一ファイルが既存ならエラー
                    if (File.Exists(filePath))
                    {
                        throw new TormetoException("Progressには重複したキーを挿入できません。");
                    }

                    // The caller's object keeps this time with sub-second precision. The file
                    // keeps whole seconds through DateTimeFormat, so a later Select returns the
                    // time cut to seconds.
                    beInsert.UpdateTime = DateTime.Now;
                    // FileMode.Create is safe to use here because the existence check above ran
                    // under the same lock.
                    FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    StreamWriter stream = new StreamWriter(fileStream, this.m_Encoding);
                    stream.Write(ConvertEntityToString(beInsert));
                    stream.Close();
                    fileStream.Close();
                }
            });

            return beInsert;
        }

        /// <summary>
        /// Progressを1件削除します。
        /// </summary>
        /// <param name="beDelete"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public override int Delete(BEProgress beDelete)
        {
            // The flag is set only after a real File.Delete, so a missing file returns 0 and a
            // deleted one returns 1.
            bool isDeleted = false;

            Tool.ActionWithAggregatedException(() =>
            {
                string directoryPath = this.GetDirectoryPath();
                string fileName = this.GetFileName(beDelete.Type);
                string filePath = Path.Combine(directoryPath, fileName);
                lock (s_LockObj)
                {
                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    File.Delete(filePath);
                }

                isDeleted = true;
            });

            if (!isDeleted)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 排他チェック済みのProgressを1件更新します。
        /// </summary>
        /// <param name="beUpdate"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public override BEProgress Update(BEProgress beUpdate, out int updatedCount)
        {
            // The caller's Type, Details and Percentage are written. Status is replaced with the
            // value stored in the file, so this method never changes the status.
            bool isUpdated = false;

            Tool.ActionWithAggregatedException(() =>
            {
                string directoryPath = this.GetDirectoryPath();
                string fileName = this.GetFileName(beUpdate.Type);
                string filePath = Path.Combine(directoryPath, fileName);
                lock (s_LockObj)
                {
                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    string originalStatus = File.ReadAllText(filePath, this.m_Encoding);
                    // Field 3 of the stored line is the status, following the order in
                    // ConvertEntityToString.
                    beUpdate.Status = (ProgressStatus)Convert.ToInt32(originalStatus.Split(',')[3]);
                    beUpdate.UpdateTime = DateTime.Now;
                    string writeString = ConvertEntityToString(beUpdate);

                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStream, this.m_Encoding);
                    // The file is opened without truncation, so SetLength(0) clears it first.
                    // Without it, a shorter new record would leave the tail of the old record
                    // behind it.
                    fileStream.SetLength(0);
                    streamWriter.Write(writeString);
                    streamWriter.Close();
                    fileStream.Close();
                }

                isUpdated = true;
            });

            updatedCount = isUpdated ? 1 : 0;
            return beUpdate;
        }

        /// <summary>
        /// 排他チェック済みのProgressのうち、進捗状況をBEProgressの内容で更新します。
        /// </summary>
        /// <param name="beUpdate"></param>
        /// <param name="updatedCount"></param>
        /// <returns></returns>
        public override BEProgress UpdateDetails(BEProgress beUpdate, out int updatedCount)
        {
            // Only the caller's Details is taken. Type, Percentage and Status come from the file,
            // and the file is rewritten only when the stored status is Completed.
            bool isUpdated = false;

            Tool.ActionWithAggregatedException(() =>
            {
                string directoryPath = this.GetDirectoryPath();
                string fileName = this.GetFileName(beUpdate.Type);
                string filePath = Path.Combine(directoryPath, fileName);
                lock (s_LockObj)
                {
                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    string originalStatus = File.ReadAllText(filePath, this.m_Encoding);
                    ProgressStatus status = (ProgressStatus)Convert.ToInt32(originalStatus.Split(',')[3]);

                    // 「進捗状況」が完了のものしか更新しない。
                    if (status == ProgressStatus.Completed)
                    {
                        // Fields 0 and 2 are the stored type and percentage, which overwrite what
                        // the caller passed in.
                        beUpdate.Type = (ProgressType)Convert.ToInt32(originalStatus.Split(',')[0]);
                        beUpdate.Percentage = Convert.ToInt32(originalStatus.Split(',')[2]);
                        beUpdate.Status = status;
                        beUpdate.UpdateTime = DateTime.Now;

                        string writeString = ConvertEntityToString(beUpdate);

                        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                        StreamWriter streamWriter = new StreamWriter(fileStream, this.m_Encoding);
                        fileStream.SetLength(0);
                        streamWriter.Write(writeString);
                        streamWriter.Close();
                        fileStream.Close();
                    }
                }

                // The flag is set whenever the file exists, so updatedCount is 1 even when the
                // status was not Completed and nothing was written.
                isUpdated = true;
            });

            updatedCount = isUpdated ? 1 : 0;
            return beUpdate;
        }

        /// <summary>
        /// 排他チェック済みのProgressの進捗状況だけを、完了に更新します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public override int UpdateStatus(ProgressType type)
        {
            // The record is rebuilt from the stored Details and Percentage, with Status forced to
            // Completed and a new update time.
            bool isUpdated = false;

            Tool.ActionWithAggregatedException(() =>
            {
                string directoryPath = this.GetDirectoryPath();
                string fileName = this.GetFileName(type);
                string filePath = Path.Combine(directoryPath, fileName);
                lock (s_LockObj)
                {
                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    string originalStatus = File.ReadAllText(filePath, this.m_Encoding);
                    // Type comes from the argument and not from the file. The file is located by
                    // that same type, so both agree.
                    string writeString = ConvertEntityToString(new BEProgress()
                    {
                        Type = type,
                        Details = originalStatus.Split(',')[1],
                        Percentage = Convert.ToInt32(originalStatus.Split(',')[2]),
                        Status = ProgressStatus.Completed,
                        UpdateTime = DateTime.Now
                    });

                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStream, this.m_Encoding);
                    fileStream.SetLength(0);
                    streamWriter.Write(writeString);
                    streamWriter.Close();
                    fileStream.Close();
                }

                isUpdated = true;
            });

            if (!isUpdated)
            {
                return 0;
            }
            return 1;
        }

        #endregion Public Method

        #region Protected Method

        /// <summary>
        /// データを保存するディレクトリのパスを返却します。
        /// </summary>
        /// <returns></returns>
        protected string GetDirectoryPath()
        {
            // The folder combines the application ID with the current logon data area, so each
            // data area keeps its own set of progress files.
            BPContext bpContext = CallContextAccessor.GetBPContext();
            return Tool.GetWorkDirectory(Path.Combine(ApplicationConfig.AppId, bpContext.LogOnDataArea), true);
        }

        /// <summary>
        /// データを保存するファイル名を返却します。
        /// </summary>
        /// <param name="progressType"></param>
        /// <returns></returns>
        protected string GetFileName(ProgressType progressType)
        {
            // A type not listed in the switch leaves the value empty, and the name becomes just
            // ".PRG". For example, AnnualUpdate gives "Progress_AnnualUpdate.PRG".
            string value = string.Empty;

            switch (progressType)
            {
                case ProgressType.AnnualUpdate:
                    value = "Progress_AnnualUpdate";
                    break;
                case ProgressType.CombinationArea:
                    value = "Progress_CombinationArea";
                    break;
                case ProgressType.JournalReconstitution:
                    value = "Progress_JournalReconstitution";
                    break;
                case ProgressType.Maintenance:
                    value = "Progress_Maintenance";
                    break;
                case ProgressType.ConvertH20Area:
                    value = "Progress_ConvertH20Area";
                    break;
            }

            value += ".PRG";
            return value;
        }

        /// <summary>
        /// 日付フォーマットの一般化した文字列を返します。
        /// </summary>
        protected const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 変更の対象となるProgressのリストを返します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private List<ProgressType> GetTargetProgressType(BEProgressCondition beCondition)
        {
            // A null condition or the None operator selects every ProgressType value. Equal
            // selects one, IN selects the given collection, and NotEqual selects every value
            // except the given type. Any other operator yields an empty list, and Select then
            // reads no files.
            var sourceList = new List<ProgressType>();
            Array values = Enum.GetValues(typeof(ProgressType));
            if (beCondition == null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    sourceList.Add((ProgressType)values.GetValue(i));
                }
            }
            else
            {
                switch (beCondition.TypeOperator)
                {
                    case WhereQueryOperator.Equal:
                        sourceList.Add(beCondition.Type);
                        break;
                    case WhereQueryOperator.IN:
                        sourceList.AddRange(beCondition.TypeCollection);
                        break;
                    case WhereQueryOperator.None:
                        for (int i = 0; i < values.Length; i++)
                        {
                            sourceList.Add((ProgressType)values.GetValue(i));
                        }
                        break;
                    case WhereQueryOperator.NotEqual:
                        for (int i = 0; i < values.Length; i++)
                        {
                            if ((ProgressType)values.GetValue(i) != beCondition.Type)
                            {
                                sourceList.Add((ProgressType)values.GetValue(i));
                            }
                        }
                        break;
                }
            }

            return sourceList;
        }

        /// <summary>
        /// returnValueをWhere条件でリフレクションする
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="returnValue"></param>
        private void ReflectWhereCondition(BEProgressCondition beCondition, List<BEProgress> returnValue)
        {
            // A null condition keeps every record.
            if (beCondition == null)
            {
                return;
            }

            // Each case removes the records that fail the comparison against
            // beCondition.UpdateTime or UpdateTimeCollection. Range keeps times between elements 0
            // and 1 inclusive. An operator not listed leaves the list unchanged.
            switch (beCondition.UpdateTimeOperator)
            {
                case WhereQueryOperator.Equal:
                    returnValue.RemoveAll(item => item.UpdateTime != beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.GreaterThan:
                    returnValue.RemoveAll(item => item.UpdateTime <= beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.GreaterEqual:
                    returnValue.RemoveAll(item => item.UpdateTime < beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.IN:
                    returnValue.RemoveAll(item => !beCondition.UpdateTimeCollection.Exists(item2 => item2 == item.UpdateTime));
                    break;
                case WhereQueryOperator.IsNotNull:
                    returnValue.RemoveAll(item => beCondition.UpdateTimeCollection.Exists(item2 => item2 == item.UpdateTime));
                    break;
                case WhereQueryOperator.LessThan:
                    returnValue.RemoveAll(item => item.UpdateTime >= beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.LessEqual:
                    returnValue.RemoveAll(item => item.UpdateTime > beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.NotEqual:
                    returnValue.RemoveAll(item => item.UpdateTime == beCondition.UpdateTime);
                    break;
                case WhereQueryOperator.Range:
                    returnValue.RemoveAll(item => !(beCondition.UpdateTimeCollection[0] <= item.UpdateTime) || !(item.UpdateTime <= beCondition.UpdateTimeCollection[1]));
                    break;
            }
        }

        /// <summary>
        /// StringのデータをBEProgressに変換します。
        /// </summary>
        /// <param name="rowString"></param>
        /// <returns></returns>
        protected static BEProgress ConvertStringToEntity(string rowString)
        {
            // The fields are read in the order ConvertEntityToString writes them. Type and status
            // are parsed as short, and the time must match DateTimeFormat exactly, or parsing
            // throws.
            int i = 0;
            string[] array = rowString.Split(',');
            return new BEProgress()
            {
                Type = (ProgressType)short.Parse(array[i++]),
                Details = array[i++],
                Percentage = int.Parse(array[i++]),
                Status = (ProgressStatus)short.Parse(array[i++]),
                UpdateTime = DateTime.ParseExact(array[i++], DateTimeFormat, IntDate.RegularFormatProvider)
            };
        }

        /// <summary>
        /// BEProgressをStringのデータに変換します。
        /// </summary>
        /// <param name="beProgress"></param>
        /// <returns></returns>
        protected static string ConvertEntityToString(BEProgress beProgress)
        {
            // The record is written in the order type, details, percentage, status and time. For
            // example, type 3, details "abc", percentage 50 and status 1 become "3,abc,50,1,"
            // followed by the time in yyyy/MM/dd HH:mm:ss form.
            string[] parts =
            {
                ((Int16)beProgress.Type).ToString(),
                beProgress.Details,
                beProgress.Percentage.ToString(),
                ((Int16)beProgress.Status).ToString(),
                beProgress.UpdateTime.ToSeirekiString(DateTimeFormat)
            };

            // No line break is added, so the file holds exactly this one line.
            return string.Join(",", parts);
        }

        #endregion Protected Method

        #region Private Member

        /// <summary>
        /// 排他処理のためのロックオブジェクトです。
        /// </summary>
        private static object s_LockObj = new object();

        /// <summary>
        /// 文字コードの種類です。
        /// </summary>
        protected readonly Encoding m_Encoding = Encoding.UTF8;

        #endregion Private Member
    }
}
