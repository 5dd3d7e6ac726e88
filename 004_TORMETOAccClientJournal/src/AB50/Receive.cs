/*
 * Reads bank statement files in three formats into lists of EBData keyed by their
 * EBFileInformation: fixed-width Zengin text, ZEDI camt.052 XML and delimited ANSER text. The
 * input is either a single chosen file or every file in the folder GetEBNextFolder returns that
 * has a matching .eof file. Receive lists the files and picks one cached IReceive reader per
 * concrete type. It then copies each reader's EBDataList into EBDataListDictionary. Every reader
 * follows the ReceiveCoreBase sequence: a file-exists check, PreReadFile (a DecryptFileReader pass
 * or a temporary copy), ReadFileCore or ReadBankNameCore, then PostReadFile in a finally block.
 * Outcomes travel on the EBFileInformation itself (SuccessRead, ErrorMessage, the exception
 * fields, IsEraseTarget), and ReadEBData inspects them to choose messages and whether to go on.
 */
namespace TORMETO.Acc.Client.Journal.AB50
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.TextFileTools;
    using TORMETO.EBTool;
    using TORMETO.UITools;
    using EBDataReadTargetType = ReadTargetType;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Entry point used by the form. Readers are cached per instance in m_ReceiveDic, so one
    /// Receive reuses the same reader objects, and their EBDataList buffers, for every file it
    /// reads.
    /// </summary>
    internal class Receive
    {
        /// <summary>
        /// ファイル情報テーブルの表示テキストの最大数
        /// </summary>
        private const int FileInformationTableDisplayTextMaxLength = 37;

        /// <summary>
        /// ZEDI 全銀 読込対象ファイル 接頭辞
        /// </summary>
        private const string ZediZenginFileNamePrefix = "ZediBkst_";

        /// <summary>
        /// 全銀 読込対象ファイル 接頭辞
        /// </summary>
        private const string ZenginFileNamePrefix = "Bkst_";

        /// <summary>
        /// ANSER 読込対象ファイル 接頭辞
        /// </summary>
        private const string AnserFileNamePrefix = "Anst_";

        /// <summary>
        /// クライアントプロセス情報 取得/設定
        /// </summary>
        private BaseFramework.ClientProcessInfo ClientInfo { get; set; }

        /// <summary>
        /// 読み込んだデータを取得
        /// </summary>
        public Dictionary<EBFileInformation, List<EBData>> EBDataListDictionary { get; private set; }

        /// <summary>
        /// One reader per concrete reader type, created lazily by GetReceive and kept for the life
        /// of this Receive. Each reader reuses one EBDataList that its ReadFile clears, so callers
        /// must copy the list before reading the next file, as ReadEBData does.
        /// </summary>
        private Dictionary<Type, IReceive> m_ReceiveDic = new Dictionary<Type, IReceive>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientInfo"></param>
        public Receive(BaseFramework.ClientProcessInfo clientInfo)
        {
            this.ClientInfo = clientInfo;
            // Keys are the EBFileInformation objects passed to ReadEBData; the dictionary is
            // emptied at the start of every ReadEBData call.
            this.EBDataListDictionary = new Dictionary<EBFileInformation, List<EBData>>();
        }

        /// <summary>
        /// EBNext2DX 連携フォルダのパスを取得
        /// </summary>
        public static string GetEBNextFolder()
        {
            // An empty string means the registry lookup found no installation; ReadEBData tests
            // the returned path with Tool.ExistsDirectory before it lists any files.
            var reg = new EBNextRegistry();
            if (!reg.IsExsitEBNext())
            {
                return string.Empty;
            }

            return BaseFramework.Tool.EscapeDirectoryPath(reg.GetReceivePath());
        }

        /// <summary>
        /// Chooses the reader from two facts about the entry: whether EofFile is set and which
        /// FormatType it has. An empty EofFile selects ReceiveZengin, ReceiveZediBase or
        /// ReceiveAnser; a set EofFile selects the Encrypted variant of the same format. Folder
        /// entries always carry an .eof path, so they get the Encrypted readers, while the
        /// single-file entry built in ReadEBData assigns no EofFile. A FormatType outside the three
        /// cases leaves target null. Each branch looks up the cache first, so the same reader
        /// instance serves every later file of that kind.
        /// </summary>
        private IReceive GetReceive(EBFileInformation fileInformation)
        {
            IReceive target = null;
            Type type = null;
            if (string.IsNullOrEmpty(fileInformation.EofFile))
            {
                switch (fileInformation.FormatType)
                {
                    case EBDataFormatType.ZENGIN:
                        type = typeof(ReceiveZengin);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            // The logon data area name is read from ClientInfo only when the
                            // cached instance is first built; ReceiveZengin uses it as a folder
                            // name for its temporary copy.
                            target = new ReceiveZengin(this.ClientInfo.CallReceiver.LogOnDataArea);
                            m_ReceiveDic.Add(type, target);
                        }
                        break;

                    case EBDataFormatType.ZEDI:
                        // The cache key is ReceiveZediBase itself, which is concrete and reads the
                        // XML straight from Path; ReceiveEncryptedZedi, keyed separately below,
                        // overrides only ReadXmlText.
                        type = typeof(ReceiveZediBase);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            target = new ReceiveZediBase();
                            m_ReceiveDic.Add(type, target);
                        }
                        break;

                    case EBDataFormatType.ANSER:
                        type = typeof(ReceiveAnser);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            target = new ReceiveAnser();
                            m_ReceiveDic.Add(type, target);
                        }
                        break;
                }
            }
            else
            {
                switch (fileInformation.FormatType)
                {
                    case EBDataFormatType.ZENGIN:
                        type = typeof(ReceiveEncryptedZengin);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            target = new ReceiveEncryptedZengin();
                            m_ReceiveDic.Add(type, target);
                        }
                        break;

                    case EBDataFormatType.ZEDI:
                        type = typeof(ReceiveEncryptedZedi);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            target = new ReceiveEncryptedZedi();
                            m_ReceiveDic.Add(type, target);
                        }
                        break;

                    case EBDataFormatType.ANSER:
                        type = typeof(ReceiveEncryptedAnser);
                        if (!m_ReceiveDic.TryGetValue(type, out target))
                        {
                            target = new ReceiveEncryptedAnser();
                            m_ReceiveDic.Add(type, target);
                        }
                        break;
                }
            }

            // Null when FormatType matched none of the cases.
            return target;
        }

        /// <summary>
        /// EBファイルの情報文字列を作成します。
        /// </summary>
        private static string CreateFileInfoText(EBDataFormatType type, string fileName)
        {
            // Produces the label shown for a folder file. For "Bkst_20150925150713.txt" the date
            // part is " 2015/09/25 15:07:13", with a leading space, appended to the text
            // ToStringEx returns for the format. When no timestamp can be read, only the format
            // text remains.
            var strBuilder = new StringBuilder();
            strBuilder.Append(type.ToStringEx());
            strBuilder.Append(Receive.CreateDateTimeText(fileName, true));

            return strBuilder.ToString();
        }

        /// <summary>
        /// Turns the last 14 characters of the file name (without extension) into "YYYY/MM/DD
        /// hh:mm:ss", optionally with a leading space. The characters are read as seven 2-digit
        /// pairs. A non-numeric first pair is dropped so the year shrinks to two digits, and any
        /// other non-numeric pair yields an empty string. Empty output also results when the name
        /// is shorter than 14 characters.
        /// </summary>
        private static string CreateDateTimeText(string fileName, bool isSpace)
        {
            var strBuilder = new StringBuilder();
            // Path.GetFileNameWithoutExtension strips only the last extension, so
            // "Bkst_20150925150713.txt" becomes "Bkst_20150925150713" before the 14-character tail
            // is taken.
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);

            if (fileNameWithoutExtension.Length < 14)
            {
                // ファイル名に付与された時刻が 14 桁(YYYYMMDDhhmmss)に満たなければ
                // ファイル名に付与された時刻文字列作成に失敗したと判断する
                return strBuilder.ToString();
            }

            // ファイル名に付与された時刻を文字列の末端から 14 桁分抽出し、時刻文字列を作成する
            // 例)ファイル名に「_2015年9月25日15時7分13秒」で14桁を越える文字列が付与されていても
            // 　抽出処理で正しい時刻文字列を作成する
            fileNameWithoutExtension = fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 14);
            if (fileNameWithoutExtension.Length == 14)
            {
                var values = new List<string>();
                // Runs for i = 0 to 6, since i * 2 < 14 fails at i = 7. For the tail
                // "20150925150713" the pairs are 20, 15, 09, 25, 15, 07, 13.
                for (int i = 0; i * 2 < fileNameWithoutExtension.Length; ++i)
                {
                    var tempText = fileNameWithoutExtension.Substring(i * 2, 2);
                    int temp;
                    // int.TryParse checks each pair. For the tail "a0150925150713" the first pair
                    // "a0" fails and becomes empty, so the output starts "15/09/25 15:07:13". A
                    // failure at i = 3, say in "2015092X150713", clears values and stops.
                    if (!int.TryParse(tempText, out temp))
                    {
                        // 数値にパースできない場合
                        if (i == 0)
                        {
                            // もし、年(先頭2桁)が数値にパースできない場合(2000年以前を考慮した形)は、
                            // 年を付与しないように変更する
                            tempText = string.Empty;
                        }
                        else
                        {
                            // 年(先頭2桁)以外で数値にパースできない場合、
                            // 時刻文字列作成に失敗したと判断する(打ち止め)
                            values.Clear();
                            break;
                        }
                    }

                    values.Add(tempText);
                }

                // Seven entries exist only when no pair after the first failed. The early-break
                // path empties the list, so it never reaches this count and returns an empty
                // string.
                if (values.Count == 7)
                {
                    // CreateFileInfoText passes true because the result is appended directly after
                    // the format text. The EBFileInformation.DateTime callers pass false and get
                    // the bare timestamp.
                    if (isSpace)
                    {
                        strBuilder.Append(" ");
                    }
                    // values[0] and values[1] are concatenated to form the year, so "20" and "15"
                    // give "2015", or just "15" when the first pair was blanked.
                    strBuilder.Append(values[0]);
                    strBuilder.Append(values[1]);
                    strBuilder.Append("/");
                    strBuilder.Append(values[2]);
                    strBuilder.Append("/");
                    strBuilder.Append(values[3]);
                    strBuilder.Append(" ");
                    strBuilder.Append(values[4]);
                    strBuilder.Append(":");
                    strBuilder.Append(values[5]);
                    strBuilder.Append(":");
                    strBuilder.Append(values[6]);
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Appends the bank name after one space: "&lt;info text&gt;" and "Bank A" give "&lt;info
        /// text&gt; Bank A". A null or empty bank name returns the text unchanged. Each call
        /// appends again, so the readers guard their call with a flag or a check so it runs once
        /// per read.
        /// </summary>
        private static string CreateFileInfoTextWithBankName(string bankName, string fileInformationText)
        {
            if (string.IsNullOrEmpty(bankName))
            {
                return fileInformationText;
            }

            return string.Format("{0} {1}", fileInformationText, bankName);
        }

        /// <summary>
        /// EBNext2DX 連携フォルダに存在する EB データファイル情報のリストを作成します。
        /// </summary>
        public static List<EBFileInformation> CreateFileInfoListForEBNextFolder(EBDataReadCondition condition)
        {
            // Lists folder files in a fixed order, Zengin .txt, then ZEDI .xml, then ANSER .txt,
            // and ReadEBData reads them in that order. A data file is included only when a .eof
            // file with the same name stem sits in the same folder.
            var fileInformations = new List<EBFileInformation>();
            var ebNextFolder = Receive.GetEBNextFolder();
            // Keys are .eof names without extension and values are the full .eof paths. The
            // default string comparer of ToDictionary is ordinal and case-sensitive, so
            // "Bkst_1.txt" pairs with "Bkst_1.eof" but not with "BKST_1.eof".
            var eofFileDict = Directory.GetFiles(ebNextFolder, "*.eof").ToDictionary(target => Path.GetFileNameWithoutExtension(target));
            // The three helpers are iterators, so their directory search and per-file work run
            // only when AddRange enumerates them here.
            fileInformations.AddRange(Receive.CreateZenginFileInformations(condition, eofFileDict, ebNextFolder));
            fileInformations.AddRange(Receive.CreateXMLFileInformations(condition, eofFileDict, ebNextFolder));
            fileInformations.AddRange(Receive.CreateAnserFileInformations(condition, eofFileDict, ebNextFolder));

            return fileInformations;
        }

        /// <summary>
        /// Yields one ZENGIN entry per "Bkst_*.txt" file that has a same-stem .eof file. It copies
        /// the condition's ZenginDataType and fills both the display text and the bare date text
        /// from the file name.
        /// </summary>
        private static IEnumerable<EBFileInformation> CreateZenginFileInformations(EBDataReadCondition condition, Dictionary<string, string> eofFileDict, string folderPath)
        {
            var txtPathArray = Directory.GetFiles(folderPath, $"{Receive.ZenginFileNamePrefix}*.txt");
            foreach (var path in txtPathArray)
            {
                string eofFilePath;
                // Data files without a matching .eof are skipped silently; they never appear in
                // the list and produce no message.
                if (!eofFileDict.TryGetValue(Path.GetFileNameWithoutExtension(path), out eofFilePath))
                {
                    continue;
                }

                var fileInfo = new EBFileInformation();
                fileInfo.FormatType = EBDataFormatType.ZENGIN;
                fileInfo.FileName = Path.GetFileName(path);
                fileInfo.Path = path;
                fileInfo.EofFile = eofFilePath;
                // The folder entry takes its ZenginDataType from the read condition rather than
                // from the file, so every Zengin file in one folder read shares the same setting.
                fileInfo.ZenginDataType = condition.ZenginDataType;

                fileInfo.FileInformationText = Receive.CreateFileInfoText(EBDataFormatType.ZENGIN, fileInfo.FileName);
                // false gives the timestamp without a leading space, e.g. "2015/09/25 15:07:13",
                // or an empty string when the name carries no readable timestamp.
                fileInfo.DateTime = Receive.CreateDateTimeText(fileInfo.FileName, false);

                yield return fileInfo;
            }
        }

        private static IEnumerable<EBFileInformation> CreateXMLFileInformations(EBDataReadCondition condition, Dictionary<string, string> eofFileDict, string folderPath)
        {
            // Same pairing rule as the Zengin helper but over "ZediBkst_*.xml". The ZenginDataType
            // set here is carried along; the ZEDI readers do not read it.
            var xmlPathArray = Directory.GetFiles(folderPath, $"{Receive.ZediZenginFileNamePrefix}*.xml");
            foreach (var path in xmlPathArray)
            {
                string eofFilePath;
                if (!eofFileDict.TryGetValue(Path.GetFileNameWithoutExtension(path), out eofFilePath))
                {
                    continue;
                }

                var fileInfo = new EBFileInformation();
                fileInfo.FormatType = EBDataFormatType.ZEDI;
                fileInfo.FileName = Path.GetFileName(path);
                fileInfo.Path = path;
                fileInfo.EofFile = eofFilePath;
                fileInfo.ZenginDataType = condition.ZenginDataType;

                fileInfo.FileInformationText = Receive.CreateFileInfoText(EBDataFormatType.ZEDI, fileInfo.FileName);
                fileInfo.DateTime = Receive.CreateDateTimeText(fileInfo.FileName, false);
                yield return fileInfo;
            }
        }

        /// <summary>
        /// Same pairing rule over "Anst_*.txt". The delimiter is not taken from the condition but
        /// fixed below.
        /// </summary>
        private static IEnumerable<EBFileInformation> CreateAnserFileInformations(EBDataReadCondition condition, Dictionary<string, string> eofFileDict, string folderPath)
        {
            var txtPathArray = Directory.GetFiles(folderPath, $"{Receive.AnserFileNamePrefix}*.txt");
            foreach (var path in txtPathArray)
            {
                string eofFilePath;
                if (!eofFileDict.TryGetValue(Path.GetFileNameWithoutExtension(path), out eofFilePath))
                {
                    continue;
                }

                var fileInfo = new EBFileInformation();
                fileInfo.FormatType = EBDataFormatType.ANSER;
                fileInfo.FileName = Path.GetFileName(path);
                fileInfo.Path = path;
                fileInfo.EofFile = eofFilePath;
                // Folder ANSER files are always read as tab-separated, whatever AnserDataType the
                // condition holds; ConvertSeparator turns this into TextFileSeparator.Tab.
                fileInfo.AnserDataType = AnserDataType.Tab;

                fileInfo.FileInformationText = Receive.CreateFileInfoText(EBDataFormatType.ANSER, fileInfo.FileName);
                fileInfo.DateTime = Receive.CreateDateTimeText(fileInfo.FileName, false);

                yield return fileInfo;
            }
        }

        /// <summary>
        /// 引数に渡されている EB データファイル情報の一覧に存在する EB データファイルを読込み、EB データの一覧を作成します。
        /// </summary>
        public bool ReadEBData(IWin32Window form, EBDataReadCondition condition, bool showReadErrorMessage)
        {
            // Cleared first, so a false return leaves either an empty dictionary or, in folder
            // mode, the files read before an abort were cleared by the abort branch as well.
            this.EBDataListDictionary.Clear();

            List<EBFileInformation> targetFileInformations;
            // Folder mode lists files through CreateFileInfoListForEBNextFolder; any other
            // ReadTargetType is treated as one file described entirely by the condition.
            if (condition.ReadTargetType == EBDataReadTargetType.EBNextFolder)
            {
                var ebNextFolder = Receive.GetEBNextFolder();
                // A missing folder and an empty file list both give the same information message,
                // shown only when showReadErrorMessage is true, and both return false.
                if (!Tool.ExistsDirectory(ebNextFolder))
                {
                    if (showReadErrorMessage)
                    {
                        TormetoMessageBox.ShowInformation(form, "EBNext2DX 連携フォルダに連動可能なファイルが存在しませんでした。", this.ClientInfo.Caption);
                    }
                    return false;
                }

                targetFileInformations = Receive.CreateFileInfoListForEBNextFolder(condition);

                if (targetFileInformations.Count == 0)
                {
                    // 指定したフォルダに読込可能なデータが存在しない場合は失敗とする
                    if (showReadErrorMessage)
                    {
                        TormetoMessageBox.ShowInformation(form, "EBNext2DX 連携フォルダに連動可能なファイルが存在しませんでした。", this.ClientInfo.Caption);
                    }
                    return false;
                }
            }
            else
            {
                // 単一ファイル指定の場合
                targetFileInformations = new List<EBFileInformation>()
                                             {
                                                 new EBFileInformation()
                                                     {
                                                         // Neither EofFile nor FileInformationText is
                                                         // assigned here. GetReceive therefore picks a plain
                                                         // reader, and the readers' bank-name formatting,
                                                         // which needs a non-empty FileInformationText, is
                                                         // skipped for this entry.
                                                         Path = condition.Path,
                                                         ZenginDataType = condition.ZenginDataType,
                                                         AnserDataType = condition.AnserDataType,
                                                         FormatType = condition.FormatType,
                                                         FileName = System.IO.Path.GetFileName(condition.Path)
                                                     }
                                             };
            }

            // Becomes true once the user ticks the option box in the continue-question dialog;
            // from then on read failures no longer show the question.
            var proceed = false;
            // List.Exists stops at the first entry for which the lambda returns true. Returning
            // true means "abort", so isSucceed is false exactly when an abort happened. Returning
            // false moves on to the next file.
            var isSucceed = !targetFileInformations.Exists(fileInformation =>
                                {
                                    // GetReceive hands back the cached reader for this file's
                                    // kind, so consecutive files of one kind share one reader
                                    // instance.
                                    var reader = this.GetReceive(fileInformation);

                                    // EBファイルの読込
                                    if (!reader.ReadFile(fileInformation))
                                    {
                                        // 読込失敗
                                        if (!proceed)
                                        {
                                            // 連携フォルダ -> 他のファイルの読込を続けるか聞く
                                            if (condition.ReadTargetType == EBDataReadTargetType.EBNextFolder)
                                            {
                                                // The message combines ErrorMessage and the
                                                // EBToolException text, whichever are present.
                                                // TempFileException is not included here, so a
                                                // failure that recorded only that field produces an
                                                // empty errorText.
                                                var errorText = new StringBuilder();
                                                if (!string.IsNullOrEmpty(fileInformation.ErrorMessage))
                                                {
                                                    errorText.AppendLine(fileInformation.ErrorMessage);
                                                }
                                                if (fileInformation.EBToolException != null)
                                                {
                                                    errorText.AppendLine(fileInformation.EBToolException.Message);
                                                }

                                                // With nothing to report, no dialog is shown and the
                                                // lambda falls through to the Add below, so the file
                                                // is kept with whatever list the reader left.
                                                if (errorText.Length > 0)
                                                {
                                                    // The file's display text is added in parentheses so
                                                    // the user can tell which file failed, e.g.
                                                    // "(<format> 2015/09/25 15:07:13 Bank A)".
                                                    errorText.AppendFormat("({0})", fileInformation.FileInformationText);

                                                    var messageBox = new TormetoMessageBox(form);
                                                    messageBox.Caption = this.ClientInfo.Caption;
                                                    messageBox.Text = "読み込みに失敗したファイルがあります。他のファイルの読込を続行しますか？" + Environment.NewLine + Environment.NewLine +
                               errorText.ToString();
                                                    messageBox.OptionMessage = "以降無視する";

                                                    // 読込継続する設定の場合は、 OK を返すので true が返ってきたら次のファイルへ
                                                    if (!messageBox.ShowQuestion(false))
                                                    {
                                                        // 読込を中止した場合は、成功とはさせずに全てクリアする
                                                        this.EBDataListDictionary.Clear();
                                                        // Stopping here ends the Exists scan, so files after
                                                        // this one are never read and ReadEBData returns
                                                        // false with an empty dictionary.
                                                        return true;
                                                    }
                                                    else
                                                    {
                                                        // Continuing records the option box state. When
                                                        // ticked, later failures skip this block entirely
                                                        // and fall through to the Add, with the reader's
                                                        // list as SetReadError or the partial read left it.
                                                        proceed = messageBox.OptionChecked;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // 単一ファイル読込の場合は、エラーメッセージを表示して読込終了
                                                if (showReadErrorMessage)
                                                {
                                                    // A failed temporary copy made by ReceiveZengin is
                                                    // reported through TempFileException in preference
                                                    // to ErrorMessage.
                                                    if (fileInformation.TempFileException != null)
                                                    {
                                                        TormetoMessageBox.ShowExclamation(form, fileInformation.TempFileException.Message, this.ClientInfo.Caption);
                                                    }
                                                    else
                                                    {
                                                        TormetoMessageBox.ShowExclamation(form, fileInformation.ErrorMessage, this.ClientInfo.Caption);
                                                    }
                                                }
                                                // The single-file branch always stops after one
                                                // failure, whether or not a message was shown.
                                                return true;
                                            }
                                        }
                                    }

                                    // EBファイルを読み込めた場合はリストに追加
                                    this.EBDataListDictionary.Add(fileInformation, new List<EBData>(reader.EBDataList));

                                    return false;
                                });

            // True when every file was either read or skipped by the user's choice; false after
            // any abort.
            return isSucceed;
        }

        /// <summary>
        /// ファイルから銀行名だけを取得します。
        /// </summary>
        public void ReadBankName(List<EBFileInformation> fileInformationList)
        {
            // Runs only the bank-name pass for each entry, without collecting EBData. A failed
            // read replaces BankName with a fixed failure text, so BankName always holds something
            // displayable afterwards.
            fileInformationList.ForEach(fileInfo =>
                {
                    // Uses the same cached readers as ReadEBData, which matters because
                    // ReadBankName does not clear EBDataList.
                    var reader = this.GetReceive(fileInfo);

                    // EB データファイルの読込
                    if (!reader.ReadBankName(fileInfo))
                    {
                        // 読込失敗
                        fileInfo.BankName = "ファイルの読み込みに失敗しました。";
                    }
                });
        }

        /// <summary>
        /// Runs the decrypt action and turns exceptions into a TormetoFileIOException on a new
        /// information object. Only the catch-all case marks the file for erasing. The order of the
        /// catch blocks matters: DirectoryNotFoundException derives from IOException, so it must
        /// come first.
        /// </summary>
        private static EBFileInformation DecryptFileReaderHelper(Action action)
        {
            // A fresh object only carries the outcome. Callers copy EBToolException, SuccessRead
            // and IsEraseTarget onto the real entry themselves, so nothing else on the entry is
            // touched here.
            var fileInformation = new EBFileInformation();

            try
            {
                action.Invoke();
            }
            catch (DirectoryNotFoundException ex)
            {
                fileInformation.EBToolException = new TormetoFileIOException("指定したパスが無効です。", ex);
            }
            catch (IOException ex)
            {
                fileInformation.EBToolException = new TormetoFileIOException("指定したパスに対してアクセスエラーが発生しました。", ex);
            }
            catch (SecurityException ex)
            {
                fileInformation.EBToolException = new TormetoFileIOException("指定した操作に必要なアクセス許可がありません。", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                fileInformation.EBToolException = new TormetoFileIOException("指定した操作に対する要求が許可されませんでした。" + Environment.NewLine + "ファイルまたはフォルダが読み取り専用に設定されている可能性があります。", ex);
            }
            catch (Exception ex)
            {
                fileInformation.EBToolException = new TormetoFileIOException("指定した操作に失敗しました。", ex);
                fileInformation.IsEraseTarget = true;
            }

            // SuccessRead is true exactly when the action finished without any exception.
            fileInformation.SuccessRead = fileInformation.EBToolException == null;

            return fileInformation;
        }

        /// <summary>
        /// Holds a rewritten copy of a Zengin file on disk for the duration of one read. Create
        /// writes it and records TempFilePath, and Delete removes it. ReceiveZengin calls them from
        /// PreReadFile and PostReadFile.
        /// </summary>
        private static class TempFile
        {
            /// <summary>
            /// Writes lines under ApplicationConfig.AppId\&lt;logonDataAreaName&gt;\&lt;fixed
            /// folder name&gt; inside the work directory from Tool.GetWorkDirectory, using the
            /// source file's name. A second file with the same name overwrites the earlier copy.
            /// </summary>
            public static bool Create(EBFileInformation fileInformation, string logonDataAreaName, IEnumerable<string> lines, Encoding encoding)
            {
                // Null arguments throw rather than being reported on fileInformation; only write
                // failures are turned into a false return.
                ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, fileInformation, lines, encoding);

                if (string.IsNullOrWhiteSpace(logonDataAreaName))
                {
                    throw AccExceptionFactory.CreateArgumentException("logonDataAreaName");
                }

                var folderPath = Path.Combine(ApplicationConfig.AppId, logonDataAreaName);
                folderPath = Path.Combine(folderPath, "入出金データの受入");

                // The file name comes from fileInformation.FileName, so the entry must have
                // FileName set; both entry builders set it from the path.
                var filePath = Path.Combine(Tool.GetWorkDirectory(folderPath, true), fileInformation.FileName);

                try
                {
                    // Only TormetoFileIOException is caught, so Tool.ActionWithAggregatedException
                    // is relied on to report write problems as that type; any other exception type
                    // passes through to the caller.
                    Tool.ActionWithAggregatedException(() =>
                    {
                        File.WriteAllLines(filePath, lines, encoding);
                    });
                }
                catch (TormetoFileIOException ex)
                {
                    // ReadEBData shows TempFileException in preference to ErrorMessage in
                    // single-file mode, so this is the text the user sees.
                    fileInformation.TempFileException = ex;
                    fileInformation.SuccessRead = false;

                    return false;
                }

                // Set only after a successful write, so Delete and GetTargetFilePath see a path
                // only when the copy exists.
                fileInformation.TempFilePath = filePath;
                fileInformation.SuccessRead = true;
                return true;
            }

            /// <summary>
            /// Removes the copy named by TempFilePath; an empty TempFilePath means nothing was
            /// created, and it returns immediately.
            /// </summary>
            public static void Delete(EBFileInformation fileInformation)
            {
                ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, fileInformation);

                if (string.IsNullOrEmpty(fileInformation.TempFilePath))
                {
                    return;
                }

                try
                {
                    // A failure to delete is swallowed, leaving the copy in the work folder;
                    // TempFilePath is not cleared afterwards.
                    Tool.ActionWithAggregatedException(() =>
                    {
                        File.Delete(fileInformation.TempFilePath);
                    });
                }
                catch (TormetoFileIOException)
                {
                    // 削除失敗時は意図的にスルーする
                }
            }
        }

        /// <summary>
        /// Shared template of every reader. The public ReadFile and ReadBankName both run
        /// ExistsFile, PreReadFile, the matching core method and PostReadFile, in that order.
        /// Subclasses supply the core methods and may override the two hooks to prepare input, for
        /// example a temporary file or TextLineList.
        /// </summary>
        private abstract class ReceiveCoreBase : IReceive
        {
            #region プロパティ/フィールド

            /// <summary>
            /// Exposes the same list instance that ReadFile, SetReadError and the core methods
            /// change. Receive copies it for each file.
            /// </summary>
            public List<EBData> EBDataList { get { return this.m_EBDataList; } }

            private readonly List<EBData> m_EBDataList = new List<EBData>();

            #endregion プロパティ/フィールド

            #region 引数なしコンストラクタ

            protected ReceiveCoreBase()
            {
            }

            #endregion 引数なしコンストラクタ

            #region 他のメソッドが呼ばれた時に前後に実行するメソッド

            /// <summary> 指定された変数を実行する前に事前処理を行います。</summary>
            /// <remarks>当メソッドは<see cref="ReceiveCoreBase.ReadFile"></see>、<see cref="ReceiveCoreBase.ReadBankName"></see>から呼ばれます。 </remarks>
            protected virtual bool PreReadFile(EBFileInformation fileInformation)
            {
                return true;
            }

            /// <summary> 指定された変数を実行した後の事後処理を行います。</summary>
            /// <remarks>当メソッドは<see cref="ReceiveCoreBase.ReadFile"></see>、<see cref="ReceiveCoreBase.ReadBankName"></see>から呼ばれます。 </remarks>
            protected virtual void PostReadFile(EBFileInformation fileInformation)
            {
            }

            /// <summary>指定されたファイルが存在するか確認します。 </summary>
            private static bool ExistsFile(EBFileInformation fileInformation)
            {
                // Checks the original Path, not TempFilePath or TextLineList, so even the
                // Encrypted readers fail here first when the source file is gone.
                if (!System.IO.File.Exists(fileInformation.Path))
                {
                    fileInformation.ErrorMessage = string.Format("指定したパス '{0}' にファイルが見つかりませんでした。", fileInformation.Path);
                    fileInformation.SuccessRead = false;
                    return false;
                }
                return true;
            }

            #endregion 他のメソッドから呼ばれた時に前後に実行するメソッド

            #region メソッド

            /// <summary>ファイルから EB データを読み込みます。</summary>
            public bool ReadFile(EBFileInformation fileInformation)
            {
                // Only the full read clears the buffer; ReadBankName leaves any previous rows in
                // place.
                this.EBDataList.Clear();

                // ReadFileCore is passed as the core action, so the shared sequence below runs
                // with the full parser.
                return this.ReadFile(fileInformation, this.ReadFileCore);
            }

            /// <summary>ファイルから銀行名だけを取得します。</summary>
            public bool ReadBankName(EBFileInformation fileInformation)
            {
                // Same sequence with ReadBankNameCore, which parses just enough to find the bank
                // name.
                return this.ReadFile(fileInformation, this.ReadBankNameCore);
            }

            /// <summary>
            /// The order matters. ExistsFile and PreReadFile can stop the read before the core
            /// runs, and then PostReadFile is not called, so a hook must not leave resources behind
            /// when it returns false. Once the core starts, PostReadFile runs even when the core
            /// throws. The result is whatever SuccessRead the steps left, so every core method must
            /// set it.
            /// </summary>
            private bool ReadFile(EBFileInformation fileInformation, Action<EBFileInformation> readFileCore)
            {
                if (!ExistsFile(fileInformation))
                {
                    return false;
                }

                // Subclasses use this hook to fill TextLineList or write a temporary copy; false
                // means the hook has already recorded the error on fileInformation.
                if (!this.PreReadFile(fileInformation))
                {
                    return false;
                }

                try
                {
                    // Exceptions from the core are not caught here; they reach the caller after
                    // PostReadFile has run.
                    readFileCore(fileInformation);
                }
                finally
                {
                    this.PostReadFile(fileInformation);
                }

                // Returns the flag rather than a local result, so a core that forgets to set
                // SuccessRead would report whatever value the entry already held.
                return fileInformation.SuccessRead;
            }

            /// <summary>
            /// EB データ読込時のエラー情報を設定します。
            /// </summary>
            protected void SetReadError(EBFileInformation fileInformation)
            {
                // Used for every structural problem found while parsing. It drops the rows read so
                // far, so a file is accepted either whole or not at all. It also marks the file
                // for erasing and stores one generic format message.
                this.EBDataList.Clear();

                fileInformation.SuccessRead = false;
                fileInformation.IsEraseTarget = true;
                fileInformation.ErrorMessage = "テキストファイルの読み込みに失敗しました。\r\n区切り文字またはファイルフォーマットが異なる可能性があります。";
            }

            /// <summary>
            /// Must fill EBDataList and set SuccessRead, ErrorMessage and IsEraseTarget on
            /// fileInformation.
            /// </summary>
            protected abstract void ReadFileCore(EBFileInformation fileInformation);

            /// <summary>
            /// Must set at least SuccessRead; on success it normally sets BankName and extends
            /// FileInformationText.
            /// </summary>
            protected abstract void ReadBankNameCore(EBFileInformation fileInformation);

            #endregion メソッド
        }

        /// <summary>
        /// Parses ANSER delimited text with a fixed 30-column schema. Only detail rows whose detail
        /// class is neither cancel nor missing become EBData. Subclasses decide only where the
        /// lines come from, through CreateReader.
        /// </summary>
        private abstract class ReceiveAnserBase : ReceiveCoreBase
        {
            #region メソッド

            /// <summary>EB データファイルの読込処理を行います。</summary>
            protected override void ReadFileCore(EBFileInformation fileInformation)
            {
                // A new reader per call; SetSchema fills its schema collection before Open, so the
                // columns are known when lines are split.
                using (var reader = this.CreateReader(fileInformation))
                {
                    SetSchema(reader.Schemas);
                    if (!reader.Open())
                    {
                        fileInformation.ErrorMessage = "ファイルを開けませんでした。";
                        fileInformation.SuccessRead = false;
                        return;
                    }

                    // Per-file flag that keeps the bank name from being appended to
                    // FileInformationText more than once.
                    var needFormatFileInfo = false;

                    // Each record passes these rules in order. An empty first column fails the
                    // whole file, and a non-detail record is skipped. A detail record that fails
                    // ValidateLine fails the file, while the cancel and missing detail classes are
                    // skipped. A record whose four bank-header columns are all empty fails the
                    // file. Everything else becomes one EBData.
                    while (reader.ReadLine())
                    {
                        // 読み込んだレコードが空だった場合は、読み込み失敗とする
                        if (!reader.Items[0].ValidateText())
                        {
                            this.SetReadError(fileInformation);
                            return;
                        }

                        // 最初の列が明細ではない場合はここでは処理せず次のレコードに進む
                        if (reader.Items[0].ConvertToString() != RecordClassDefine.DataClass)
                        {
                            continue;
                        }

                        // スキーマでチェックできない検証
                        if (!reader.ValidateLine())
                        {
                            this.SetReadError(fileInformation);
                            return;
                        }

                        // 明細区分を取得
                        var detailClass = reader.Items.Find(target => target.Schema.ItemName == TextItemNames.DetailClass).ConvertToString();

                        // 明細区分が 取消、 欠番 の場合は何もせずに次のレコードに進む
                        if (detailClass == DetailClassDefine.Cancel ||
                            detailClass == DetailClassDefine.MissingNumber)
                        {
                            continue;
                        }

                        // 銀行に関する情報はこのタイミングで設定
                        var bankInfoItems = reader.Items.FindAll(target => IsBankInformationSchemas(target.Schema.ItemName));
                        // TrueForAll is true only when every one of the four columns is empty; one
                        // non-empty column, e.g. just an account number, is enough to accept the
                        // record.
                        if (bankInfoItems.TrueForAll(target => string.IsNullOrEmpty(target.ConvertToString())))
                        {
                            // 銀行に関する情報に文字が設定できない場合は読み込みに失敗した判断する
                            this.SetReadError(fileInformation);
                            return;
                        }

                        // 明細区分が 取消、 欠番 以外の場合は info などに設定を行う
                        var data = new EBData();
                        data.Type = EBDataFormatType.ANSER;
                        // A new AnserDate per record receives the header and handling and
                        // reckoning month and day values in SetDataForTextItem.
                        data.AnserDate = new AnserDate();

                        // 明細以外 → 一括受入レイアウトの 1 行目に表示
                        if (!string.IsNullOrEmpty(fileInformation.FileInformationText) && !needFormatFileInfo)
                        {
                            // 銀行名を読み込んで fileInformation にセットする
                            var bankName = bankInfoItems.Find(target => target.Schema.ItemName == "ヘッダ情報 金融機関名").ConvertToString();
                            fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(bankName, fileInformation.FileInformationText);
                            // Cut to 37 by GetSubString after the bank name is added, so the table
                            // column shows the start of the combined text.
                            fileInformation.FileInfomationText_TableDisplay = StringTool.GetSubString(fileInformation.FileInformationText, 0, Receive.FileInformationTableDisplayTextMaxLength);
                            needFormatFileInfo = true;
                        }

                        // Every row points back to its entry, so downstream code can reach the
                        // file's display text and flags from a single EBData.
                        data.FileInformation = fileInformation;

                        // 取込んだデータをセットする
                        reader.Items.ForEach(target => SetDataForTextItem(data, target));

                        this.EBDataList.Add(data);
                    }

                    // Reached only when the loop ends normally; SetReadError paths return inside
                    // the using block, which still disposes the reader.
                    reader.Close();
                }

                // A file that parsed cleanly but had no usable detail rows is failed with the
                // no-data message and marked for erasing.
                if (this.EBDataList.Count > 0)
                {
                    fileInformation.SuccessRead = true;
                    return;
                }

                fileInformation.ErrorMessage = "受入可能なデータがありませんでした。";
                fileInformation.SuccessRead = false;
                fileInformation.IsEraseTarget = true;
            }

            /// <summary>銀行名項目のスキーマかチェックします。</summary>
            private static bool IsBankInformationSchemas(string itemName)
            {
                // The four literals equal TextItemNames.HeaderBankName, HeaderBranchName,
                // AccountType and AccountNumber.
                return itemName == "ヘッダ情報 金融機関名"
                    || itemName == "ヘッダ情報 支店名"
                    || itemName == "ヘッダ情報 口座種別"
                    || itemName == "ヘッダ情報 口座番号";
            }

            /// <summary>
            /// Supplies the line source: ReceiveAnser reads the file at Path, and
            /// ReceiveEncryptedAnser reads TextLineList.
            /// </summary>
            protected abstract ITextReader CreateReader(EBFileInformation fileInformation);

            /// <summary>EB データファイルから銀行名の取得だけを取得します。</summary>
            protected override void ReadBankNameCore(EBFileInformation fileInformation)
            {
                // Success is assumed up front. Every early return below, whether open fails, the
                // file ends or a column is missing, still reports success with BankName left
                // unchanged.
                fileInformation.SuccessRead = true;

                using (var reader = this.CreateReader(fileInformation))
                {
                    SetSchema(reader.Schemas);
                    if (!reader.Open())
                    {
                        return;
                    }

                    // Reads until the first detail record that is not cancel or missing, then
                    // takes that record's header bank name.
                    var isReaded = false;
                    while (!isReaded)
                    {
                        if (!reader.ReadLine())
                        {
                            return;
                        }

                        // 空白レコードの場合はサポート対象外
                        if (!reader.Items[0].ValidateText())
                        {
                            // Unlike ReadFileCore, a record with an empty first column is skipped
                            // here instead of failing the file.
                            continue;
                        }

                        // 最初の列が明細ではない場合はここでは処理せず次のレコードに進む
                        if (reader.Items[0].ConvertToString() != RecordClassDefine.DataClass)
                        {
                            continue;
                        }

                        // Find returns null when the schema has no column of that name; that case
                        // ends the search quietly.
                        var itemWithDetailClass = reader.Items.Find(target => target.Schema.ItemName == TextItemNames.DetailClass);
                        if (itemWithDetailClass == null)
                        {
                            return;
                        }

                        var detailClass = itemWithDetailClass.ConvertToString();
                        if (detailClass == DetailClassDefine.Cancel ||
                            detailClass == DetailClassDefine.MissingNumber)
                        {
                            continue;
                        }

                        var itemWithBankName = reader.Items.Find(target => target.Schema.ItemName == TextItemNames.HeaderBankName);
                        if (itemWithBankName == null)
                        {
                            return;
                        }

                        // The bank name is appended to FileInformationText here too, so a later
                        // ReadFileCore on the same entry appends it a second time.
                        fileInformation.BankName = itemWithBankName.ConvertToString();
                        fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(fileInformation.BankName, fileInformation.FileInformationText);
                        isReaded = true;
                    }

                    reader.Close();
                }
            }

            /// <summary>
            /// ANSER のデータ形式を区切り文字に変換します。
            /// </summary>
            protected static TextFileSeparator ConvertSeparator(AnserDataType dataType)
            {
                // Maps the configured ANSER layout to the reader's delimiter; any AnserDataType
                // other than Tab or Comma throws TormetoArgumentException.
                switch (dataType)
                {
                    case AnserDataType.Tab:
                        return TextFileSeparator.Tab;
                    case AnserDataType.Comma:
                        return TextFileSeparator.Comma;
                    default:
                        throw new TormetoArgumentException("不正なデータ形式 (ANSER) が指定されています。");
                }
            }

            /// <summary>
            /// スキーマを指定されたコレクションに設定します。
            /// </summary>
            private static void SetSchema(TextItemSchemaCollection schemaCollection)
            {
                // columnNumber += 1 evaluates to the incremented value, so the 30 columns are
                // numbered 1 to 30 in the order they are added. That order must match the column
                // order in the file.
                var columnNumber = 0;
                schemaCollection.Add(new TextItemSchema(TextItemNames.RecordClass, TextItemType.String) { ItemLength = TextItemLengthDefine.RecordClass, ColumnNumber = columnNumber += 1 });
                // The month, day and money columns are built through SchemaTool with the extra
                // arguments shown; the remaining columns use plain TextItemSchema with only type,
                // width and position.
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.HeaderMonth, columnNumber += 1, TextItemLengthDefine.Month, false, null));
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.HeaderDay, columnNumber += 1, TextItemLengthDefine.Day, false, null));
                schemaCollection.Add(new TextItemSchema(TextItemNames.HeaderHour, TextItemType.Date) { ItemLength = TextItemLengthDefine.Hour, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.HeaderMinute, TextItemType.Date) { ItemLength = TextItemLengthDefine.Minute, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.ContactInfo, TextItemType.String) { ItemLength = TextItemLengthDefine.ContactInfo, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.HeaderBankName, columnNumber += 1, TextItemLengthDefine.HeaderBankName, 0));
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.HeaderBranchName, columnNumber += 1, TextItemLengthDefine.HeaderBranchName, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.AccountNumberClass, TextItemType.String) { ItemLength = TextItemLengthDefine.AccountNumberClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.AccountType, columnNumber += 1, TextItemLengthDefine.AccountType, 0));
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.AccountNumber, columnNumber += 1, TextItemLengthDefine.AccountNumber, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.ReTransfer, TextItemType.String) { ItemLength = TextItemLengthDefine.ReTransfer, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.TradeName, columnNumber += 1, TextItemLengthDefine.TradeName, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.TradeNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.TradeNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DetailClass, TextItemType.String) { ItemLength = TextItemLengthDefine.DetailClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.HandlingMonth, columnNumber += 1, TextItemLengthDefine.Month, false, null));
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.HandlingDay, columnNumber += 1, TextItemLengthDefine.Day, false, null));
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.ReckoningMonth, columnNumber += 1, TextItemLengthDefine.Month, false, null));
                schemaCollection.Add(SchemaTool.CreateIntSchema(TextItemNames.ReckoningDay, columnNumber += 1, TextItemLengthDefine.Day, false, null));
                schemaCollection.Add(SchemaTool.CreateMoneySchema(TextItemNames.Money, columnNumber += 1, TextItemLengthDefine.Money, false));
                schemaCollection.Add(new TextItemSchema(TextItemNames.CheckClass, TextItemType.String) { ItemLength = TextItemLengthDefine.CheckClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.Summary, columnNumber += 1, TextItemLengthDefine.Summary, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.CollectionCount, TextItemType.String) { ItemLength = TextItemLengthDefine.CollectionCount, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.CollectionNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.CollectionNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.ConsumersNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.ConsumersNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DataBankName, TextItemType.String) { ItemLength = TextItemLengthDefine.DataBankName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DataBranchName, TextItemType.String) { ItemLength = TextItemLengthDefine.DataBranchName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateTextSchema(TextItemNames.TransferMessage, columnNumber += 1, TextItemLengthDefine.TransferMessage, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.Remarks, TextItemType.String) { ItemLength = TextItemLengthDefine.Remarks, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Count, TextItemType.String) { ItemLength = TextItemLengthDefine.Count, ColumnNumber = columnNumber += 1 });
            }

            /// <summary>
            /// テキストアイテムの内容をプロパティに設定する
            /// </summary>
            private static void SetDataForTextItem(EBData ebData, TextItem item)
            {
                // Copies the values that EBData needs and ignores the other columns. Months and
                // days are converted with ConvertToInt32(0). The trade name also decides the
                // direction: a name containing "入金" gives Input, any other name gives Output.
                switch (item.Schema.ItemName)
                {
                    //ヘッダ情報
                    case TextItemNames.HeaderMonth:
                        ebData.AnserDate.Month = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.HeaderDay:
                        ebData.AnserDate.Day = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.HeaderBankName:
                        ebData.BankName = item.ConvertToString();
                        break;

                    case TextItemNames.HeaderBranchName:
                        ebData.BranchName = item.ConvertToString();
                        break;

                    case TextItemNames.AccountType:
                        ebData.AccountTypeName = item.ConvertToString();
                        break;

                    case TextItemNames.AccountNumber:
                        ebData.AccountNumber = item.ConvertToString();
                        break;

                    //データ情報
                    case TextItemNames.TradeName:
                        ebData.TradeClass = item.ConvertToString();
                        // Contains is an ordinal substring test, so the direction depends only on
                        // that text appearing anywhere in the trade name.
                        ebData.InputOutputType = ebData.TradeClass.Contains("入金") ? InputOutputType.Input : InputOutputType.Output;
                        break;

                    case TextItemNames.HandlingMonth:
                        ebData.AnserDate.HandlingMonth = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.HandlingDay:
                        ebData.AnserDate.HandlingDay = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.ReckoningMonth:
                        ebData.AnserDate.ReckoningMonth = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.ReckoningDay:
                        ebData.AnserDate.ReckoningDay = item.ConvertToInt32(0);
                        break;

                    case TextItemNames.Money:
                        // Money is converted with no fallback argument, unlike the integer
                        // columns.
                        ebData.Money = item.ConvertToDecimal();
                        break;

                    case TextItemNames.Summary:
                        ebData.Summary = item.ConvertToString();
                        break;

                    case TextItemNames.TransferMessage:
                        ebData.EDIInformation = item.ConvertToString();
                        break;
                }
            }

            #endregion メソッド

            #region Sub Class

            /// <summary>
            /// 種別コードクラス
            /// </summary>
            private static class RecordClassDefine
            {
                /// <summary>
                /// Value compared with the first column; records with any other value are skipped
                /// by both read methods.
                /// </summary>
                public const string DataClass = "明細";
            }

            /// <summary>
            /// 明細区分種別クラス
            /// </summary>
            private static class DetailClassDefine
            {
                /// <summary>
                /// Detail classes whose rows are skipped by both read methods.
                /// </summary>
                public const string Cancel = "取消";
                public const string MissingNumber = "欠番";
            }

            #endregion Sub Class

            #region TextItem 構築用定数

            private static class TextItemLengthDefine
            {
                /// <summary>
                /// Widths in the order SetSchema uses them. ItemLength is the only size given to
                /// the reader for each column, whereas the Zengin widths below add up to the full
                /// record width.
                /// </summary>
                public const int RecordClass = 4;
                public const int Month = 2;
                public const int Day = 2;
                public const int Hour = 2;
                public const int Minute = 2;
                public const int ContactInfo = 48;
                public const int HeaderBankName = 50;
                public const int HeaderBranchName = 23;
                public const int AccountNumberClass = 8;
                public const int AccountType = 10;
                public const int AccountNumber = 12;
                public const int ReTransfer = 1;
                public const int TradeName = 8;
                public const int TradeNumber = 4;
                public const int DetailClass = 4;
                public const int Money = 14;
                public const int CheckClass = 8;
                public const int Summary = 50;
                public const int CollectionCount = 6;
                public const int CollectionNumber = 6;
                public const int ConsumersNumber = 20;
                public const int DataBankName = 15;
                public const int DataBranchName = 15;
                public const int TransferMessage = 20;
                public const int Remarks = 50;
                public const int Count = 3;
            }

            private static class TextItemNames
            {
                public const string RecordClass = "レコード区分";
                public const string HeaderMonth = "ヘッダ情報 日付 月";
                public const string HeaderDay = "ヘッダ情報 日付 日";
                public const string HeaderHour = "ヘッダ情報 時刻 時";
                public const string HeaderMinute = "ヘッダ情報 時刻 分";
                public const string ContactInfo = "ヘッダ情報 連絡先名";
                public const string HeaderBankName = "ヘッダ情報 金融機関名";
                public const string HeaderBranchName = "ヘッダ情報 支店名";
                public const string AccountNumberClass = "ヘッダ情報 口座番号区分";
                public const string AccountType = "ヘッダ情報 口座種別";
                public const string AccountNumber = "ヘッダ情報 口座番号";
                public const string ReTransfer = "データ情報 再送表示";
                public const string TradeName = "データ情報 取引名";
                public const string TradeNumber = "データ情報 取引番号";
                public const string DetailClass = "データ情報 明細区分";
                public const string HandlingMonth = "データ情報 取扱日付 月";
                public const string HandlingDay = "データ情報 取扱日付 日";
                public const string ReckoningMonth = "データ情報 起算日 月";
                public const string ReckoningDay = "データ情報 起算日 日";
                public const string Money = "データ情報 金額";
                public const string CheckClass = "データ情報 小切手区分";
                public const string Summary = "データ情報 摘要";
                public const string CollectionCount = "データ情報 取立枚数";
                public const string CollectionNumber = "データ情報 取立番号";
                public const string ConsumersNumber = "データ情報 需要家番号";
                public const string DataBankName = "データ情報 金融機関名";
                public const string DataBranchName = "データ情報 支店名";
                public const string TransferMessage = "データ情報 振込メッセージ";
                public const string Remarks = "データ情報 備考";
                public const string Count = "データ情報 件数";
            }

            #endregion TextItem 構築用定数
        }

        /// <summary>
        /// Reads ANSER text straight from the file at Path; it has no pre-read or post-read work.
        /// </summary>
        private class ReceiveAnser : ReceiveAnserBase
        {
            protected override ITextReader CreateReader(EBFileInformation fileInformation)
            {
                // The delimiter follows the entry's AnserDataType, which the condition supplies
                // for a single file and which is fixed to Tab for folder files.
                var reader = new EBTextFileReader(fileInformation.Path, TextEncodingType.Default, ConvertSeparator(fileInformation.AnserDataType));
                reader.IgnoreEmptyLine = true;

                return reader;
            }
        }

        private class ReceiveEncryptedAnser : ReceiveAnserBase
        {
            /// <summary>
            /// Runs the DecryptFileReader pass over Path and stores the result as TextLineList for
            /// CreateReader. The fallback order of the checks matters. A failed read copies the
            /// error fields and returns false before anything else. An empty result then fails with
            /// the no-data message and the erase mark.
            /// </summary>
            protected override bool PreReadFile(EBFileInformation fileInformation)
            {
                if (!base.PreReadFile(fileInformation))
                {
                    return false;
                }

                // EB データファイルを復号化して文字列にする
                var dataText = string.Empty;
                // dataText is assigned inside the lambda, so it stays empty when
                // DecryptFileReaderHelper caught an exception.
                var target = DecryptFileReaderHelper(() =>
                {
                    var reader = new DecryptFileReader(fileInformation.Path);
                    dataText = reader.Read();
                });

                // 復号化に失敗したら、復号化時のエラー情報を格納して処理を終了させる
                if (!target.SuccessRead)
                {
                    fileInformation.EBToolException = target.EBToolException;
                    fileInformation.SuccessRead = target.SuccessRead;
                    fileInformation.IsEraseTarget = target.IsEraseTarget;

                    return false;
                }

                if (string.IsNullOrEmpty(dataText))
                {
                    fileInformation.ErrorMessage = "受入可能なデータがありませんでした。";
                    fileInformation.SuccessRead = false;
                    fileInformation.IsEraseTarget = true;
                    return false;
                }

                // 復号化に成功した場合は、文字列を改行記号(\r\n)で分解して一行ごとにリストにしたものを格納する
                fileInformation.TextLineList = new List<string>(dataText.Split(new string[] { "\r", "\n", "\r\n" }, StringSplitOptions.None));
                return true;
            }

            protected override void PostReadFile(EBFileInformation fileInformation)
            {
                // PostReadFile runs from the finally block of ReadFile, so TextLineList is
                // released even when parsing throws.
                base.PostReadFile(fileInformation);

                // TempFile に格納した EB データを破棄する
                fileInformation.TextLineList = null;
            }

            protected override ITextReader CreateReader(EBFileInformation fileInformation)
            {
                // TextReader walks the lines already stored in TextLineList, so it must not be
                // created before PreReadFile has run.
                return new TextReader(fileInformation.TextLineList, ConvertSeparator(fileInformation.AnserDataType));
            }
        }

        /// <summary>
        /// Parses Zengin statement records. Every layout is 200 width units wide (LineLength):
        /// header 18 columns (1+2+1+6+6+6+4+15+3+15+3+1+10+40+1+1+14+71 = 200), ordinary data 20
        /// columns, notice and time deposit data 32 columns, both also 200. A header with class
        /// code "03" sets the account for the data lines after it, and a trailer or end record
        /// closes it.
        /// </summary>
        private abstract class ReceiveZenginBase : ReceiveCoreBase
        {
            #region 定数

            /// <summary>
            /// 行の長さ
            /// </summary>
            protected const int LineLength = 200;

            #endregion 定数

            #region メソッド

            /// <summary>EB データファイルの読込処理を行います。</summary>
            protected override void ReadFileCore(EBFileInformation fileInformation)
            {
                // Three readers walk the same lines in parallel, each with a different schema:
                // reader parses every line as a header, formerReader as an ordinary, current or
                // savings data record, latterReader as a notice, time or installment deposit data
                // record. Only the one matching the current header's account type is advanced for
                // a data line, so the other two fall behind and catch up later by line number.
                using (var reader = this.CreateReader(fileInformation))
                using (var formerReader = this.CreateReader(fileInformation))
                using (var latterReader = this.CreateReader(fileInformation))
                {
                    // Each reader gets a different schema over the same lines. reader only uses
                    // DataClass, ClassCode and the header fields, so it parses data lines too
                    // without harm.
                    SetHeaderSchema(reader.Schemas);
                    SetFutsuDataSchema(formerReader.Schemas);
                    SetTsutiTeikiDataSchema(latterReader.Schemas);

                    // Open is called in order and short-circuits, so when the first fails the
                    // others are not opened, though all three are still disposed by the using
                    // statements.
                    if (!reader.Open() || !formerReader.Open() || !latterReader.Open())
                    {
                        fileInformation.ErrorMessage = "ファイルを開けませんでした。";
                        fileInformation.SuccessRead = false;
                        return;
                    }

                    // The current header's values; null before the first header and after any
                    // trailer or end record.
                    EBData headerCache = null;
                    var needFormatFileInfo = false;

                    // The driving reader advances one line per pass; the other two only catch up
                    // when a data line needs them.
                    while (reader.ReadLine())
                    {
                        short dataClass = 0;
                        if (reader.Items[0].ValidateText())
                        {
                            // A first column that does not convert falls back to
                            // DataClassDefine.Default (0), which matches no case below, so the
                            // line is ignored. An empty first column instead fails the file.
                            dataClass = reader.Items[0].ConvertToInt16(DataClassDefine.Default);
                        }
                        else
                        {
                            this.SetReadError(fileInformation);
                            return;
                        }

                        // Cases use the codes 1 header, 2 data, 8 trailer and 9 end.
                        switch (dataClass)
                        {
                            case DataClassDefine.Header:
                                {
                                    if (!reader.ValidateLine())
                                    {
                                        this.SetReadError(fileInformation);
                                        return;
                                    }

                                    // 種別コードのチェック
                                    var classCodeItem = reader.Items.Find(target => target.Schema.ItemName == TextItemNames.ClassCode);
                                    // Only account activity headers, class code "03", are
                                    // accepted; a header of any other kind fails the whole file.
                                    if (classCodeItem == null || classCodeItem.ConvertToString() != ClassCodeDefine.AccountActivityDetail)
                                    {
                                        this.SetReadError(fileInformation);
                                        return;
                                    }

                                    // A new cache per header, so data lines after a second header
                                    // take the second account's bank and account fields.
                                    headerCache = new EBData();
                                    headerCache.Type = EBDataFormatType.ZENGIN;

                                    reader.Items.ForEach(target => SetDataForTextItem(headerCache, target));
                                }
                                break;

                            case DataClassDefine.Data:
                                {
                                    // A data line with no open header, including one after a
                                    // trailer, fails the file.
                                    if (headerCache == null)
                                    {
                                        this.SetReadError(fileInformation);
                                        return;
                                    }

                                    // Account types 1, 2 and 4 select formerReader with the
                                    // ordinary-deposit layout; 5, 6 and 7 select latterReader with
                                    // the notice and time deposit layout. Any other type throws
                                    // TormetoArgumentException.
                                    ITextReader activeReader = null;
                                    switch (headerCache.AccountType)
                                    {
                                        case AccountTypeDefine.Futsu:
                                        case AccountTypeDefine.Toza:
                                        case AccountTypeDefine.Tyotiku:
                                            {
                                                activeReader = formerReader;
                                                break;
                                            }
                                        case AccountTypeDefine.Tsuti:
                                        case AccountTypeDefine.Teiki:
                                        case AccountTypeDefine.Tsumitate:
                                            {
                                                activeReader = latterReader;
                                                break;
                                            }
                                        default:
                                            throw new TormetoArgumentException("不正な 預金種目 が指定されています。");
                                    }

                                    // データファイルを読込
                                    while (activeReader.LineNumber < reader.LineNumber)
                                    {
                                        if (!activeReader.ReadLine())
                                        {
                                            this.SetReadError(fileInformation);
                                            return;
                                        }
                                    }

                                    // スキーマでチェックできない検証
                                    if (!activeReader.ValidateLine())
                                    {
                                        this.SetReadError(fileInformation);
                                        return;
                                    }

                                    // Clone gives each data row its own copy of the header values;
                                    // the data columns set next overwrite only the fields they map
                                    // to.
                                    var data = headerCache.Clone();
                                    // On the first data row the header's bank name is appended to
                                    // FileInformationText and the table text is cut to 37;
                                    // needFormatFileInfo stops it happening again for this file.
                                    if (!string.IsNullOrEmpty(fileInformation.FileInformationText) && !needFormatFileInfo)
                                    {
                                        fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(data.BankName, fileInformation.FileInformationText);
                                        fileInformation.FileInfomationText_TableDisplay = StringTool.GetSubString(fileInformation.FileInformationText, 0, Receive.FileInformationTableDisplayTextMaxLength);
                                        needFormatFileInfo = true;
                                    }

                                    data.FileInformation = fileInformation;

                                    // プロパティに取込んだデータをセットする
                                    activeReader.Items.ForEach(target => SetDataForTextItem(data, target));

                                    this.EBDataList.Add(data);
                                }
                                break;

                            // Both codes close the current header, so the next data line needs a
                            // new header record.
                            case DataClassDefine.Trailer:
                            case DataClassDefine.End:
                                {
                                    headerCache = null;
                                }
                                break;
                        }
                    }

                    // Reached only after the whole file is processed; the early returns rely on
                    // the using statements to dispose the readers.
                    reader.Close();
                    formerReader.Close();
                    latterReader.Close();
                }

                // A structurally valid file with no data rows, e.g. header and trailer only, fails
                // with the no-data message and is marked for erasing.
                if (this.EBDataList.Count > 0)
                {
                    fileInformation.SuccessRead = true;
                    return;
                }

                fileInformation.ErrorMessage = "受入可能なデータがありませんでした。";
                fileInformation.SuccessRead = false;
                fileInformation.IsEraseTarget = true;
            }

            protected abstract ITextReader CreateReader(EBFileInformation fileInformation);

            /// <summary>EB データファイルから銀行名の取得だけを取得します。</summary>
            protected override void ReadBankNameCore(EBFileInformation fileInformation)
            {
                // Success is assumed; open failure, an empty file or a missing column returns with
                // BankName unchanged and SuccessRead still true.
                fileInformation.SuccessRead = true;

                using (var reader = this.CreateReader(fileInformation))
                {
                    SetHeaderSchema(reader.Schemas);
                    // Only the first line is read and it is taken as the header without checking
                    // its data class; its bank name column (15 wide) becomes BankName.
                    if (!reader.Open() || !reader.ReadLine())
                    {
                        return;
                    }

                    var bankNameItem = reader.Items.Find(target => target.Schema.ItemName == TextItemNames.BankName);
                    if (bankNameItem == null)
                    {
                        return;
                    }

                    fileInformation.BankName = bankNameItem.ConvertToString();
                    fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(fileInformation.BankName, fileInformation.FileInformationText);

                    reader.Close();
                }
            }

            #endregion メソッド

            #region Protected Static Methods

            /// <summary>
            /// ヘッダスキーマを指定されたコレクションに設定します。
            /// </summary>
            protected static void SetHeaderSchema(TextItemSchemaCollection schemaCollection)
            {
                // Positions 1 to 18 in this order, widths adding up to 200. DataClass accepts 1,
                // 2, 8 and 9, and AccountType accepts 1, 2, 4, 5, 6 and 7. These lists are what
                // ValidateLine checks for a header.
                var columnNumber = 0;
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.DataClass, columnNumber += 1, TextItemLengthDefine.DataClass, true, new List<int>() { DataClassDefine.Header, DataClassDefine.Data, DataClassDefine.Trailer, DataClassDefine.End }));
                schemaCollection.Add(SchemaTool.CreateHalfNumberSchema(TextItemNames.ClassCode, columnNumber += 1, TextItemLengthDefine.ClassCode, TextItemLengthDefine.ClassCode));
                schemaCollection.Add(new TextItemSchema(TextItemNames.CodeClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.CodeClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.CreateDate, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.SettlementDay1, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.SettlementDay2, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateHalfNumberSchema(TextItemNames.BankCode, columnNumber += 1, TextItemLengthDefine.BankCode, TextItemLengthDefine.BankCode));
                schemaCollection.Add(new TextItemSchema(TextItemNames.BankName, TextItemType.String) { ItemLength = TextItemLengthDefine.BankName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateHalfNumberSchema(TextItemNames.BranchCode, columnNumber += 1, TextItemLengthDefine.BranchCode, TextItemLengthDefine.BranchCode));
                schemaCollection.Add(new TextItemSchema(TextItemNames.BranchName, TextItemType.String) { ItemLength = TextItemLengthDefine.BranchName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Dummy, TextItemType.String) { ItemLength = TextItemLengthDefine.Dummy, ColumnNumber = columnNumber += 1 });
                // The same six account types are the ones ReadFileCore can route to a data reader
                // and ConvertAccountTypeName can name.
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.AccountType, columnNumber += 1, TextItemLengthDefine.AccountType, true, new List<int>() { AccountTypeDefine.Futsu, AccountTypeDefine.Toza, AccountTypeDefine.Tyotiku, AccountTypeDefine.Tsuti, AccountTypeDefine.Teiki, AccountTypeDefine.Tsumitate }));
                schemaCollection.Add(SchemaTool.CreateHalfNumberSchema(TextItemNames.AccountNumber, columnNumber += 1, TextItemLengthDefine.AccountNumber, 0));
                schemaCollection.Add(new TextItemSchema(TextItemNames.AccountName, TextItemType.String) { ItemLength = TextItemLengthDefine.AccountName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.OverdraftClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.OverdraftClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.PassbookOrDeed, TextItemType.Number) { ItemLength = TextItemLengthDefine.PassbookOrDeed, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.ZenZan, TextItemType.Money) { ItemLength = TextItemLengthDefine.ZenZan, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.LastDummy, TextItemType.String) { ItemLength = TextItemLengthDefine.HeaderLastDummy, ColumnNumber = columnNumber += 1 });
            }

            /// <summary>
            /// 普通預金用データスキーマを指定されたコレクションに設定します。
            /// </summary>
            protected static void SetFutsuDataSchema(TextItemSchemaCollection schemaCollection)
            {
                // Ordinary, current and savings deposit data layout: 20 columns whose widths add
                // up to 200, ending in a 1-wide filler.
                var columnNumber = 0;
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.DataClass, columnNumber += 1, TextItemLengthDefine.DataClass, true, new List<int>() { DataClassDefine.Header, DataClassDefine.Data, DataClassDefine.Trailer, DataClassDefine.End }));
                schemaCollection.Add(new TextItemSchema(TextItemNames.ProfileClass, TextItemType.String) { ItemLength = TextItemLengthDefine.ProfileClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateDateSchema(TextItemNames.SettlementDay, columnNumber += 1, TextItemLengthDefine.Date));
                schemaCollection.Add(new TextItemSchema(TextItemNames.InputOutputDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.InputOutputType, columnNumber += 1, TextItemLengthDefine.InputOutputType, true, new List<int>() { InputOutputTypeDefile.Input, InputOutputTypeDefile.Output }));
                // Trade classes allowed here are 10 to 14, 18 and 19; the continuation code 15 is
                // accepted only by the notice and time deposit layout.
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.TradeClass, columnNumber += 1, TextItemLengthDefine.TradeClass, false, new List<int>() { TradeClassDefine.Genkin, TradeClassDefine.Furikomi, TradeClassDefine.Taten, TradeClassDefine.Koukan, TradeClassDefine.Furikae, TradeClassDefine.Sonota, TradeClassDefine.Teisei }));
                schemaCollection.Add(SchemaTool.CreateMoneySchema(TextItemNames.Money, columnNumber += 1, TextItemLengthDefine.Money));
                schemaCollection.Add(new TextItemSchema(TextItemNames.OtherBankMoney, TextItemType.Money) { ItemLength = TextItemLengthDefine.Money, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.PresentationDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DishonoredDraftDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.BillAndCheckClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.BillAndCheckClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.BillAndCheckNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.BillAndCheckNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.GroupNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.GroupNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.SenderCode, TextItemType.String) { ItemLength = TextItemLengthDefine.SenderCode, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.SenderName, TextItemType.String) { ItemLength = TextItemLengthDefine.SenderName, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.RemittingBank, TextItemType.String) { ItemLength = TextItemLengthDefine.RemittingBank, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.SendingOffice, TextItemType.String) { ItemLength = TextItemLengthDefine.SendingOffice, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Summary, TextItemType.String) { ItemLength = TextItemLengthDefine.Summary, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.EDIInformation, TextItemType.String) { ItemLength = TextItemLengthDefine.EDIInformation, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.LastDummy, TextItemType.String) { ItemLength = TextItemLengthDefine.FutsuDataLastDummy, ColumnNumber = columnNumber += 1 });
            }

            /// <summary>
            /// 通知定期預金用データスキーマを指定されたコレクションに設定します。
            /// </summary>
            protected static void SetTsutiTeikiDataSchema(TextItemSchemaCollection schemaCollection)
            {
                // Notice, time and installment deposit layout: the first 13 columns match the
                // ordinary layout (71 units), followed by interest and tax fields. The widths add
                // up to 71 + 129 = 200.
                var columnNumber = 0;
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.DataClass, columnNumber += 1, TextItemLengthDefine.DataClass, true, new List<int>() { DataClassDefine.Header, DataClassDefine.Data, DataClassDefine.Trailer, DataClassDefine.End }));
                schemaCollection.Add(new TextItemSchema(TextItemNames.IdentityNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.IdentityNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateDateSchema(TextItemNames.SettlementDay, columnNumber += 1, TextItemLengthDefine.Date));
                schemaCollection.Add(new TextItemSchema(TextItemNames.InputOutputDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.InputOutputType, columnNumber += 1, TextItemLengthDefine.InputOutputType, true, new List<int>() { InputOutputTypeDefile.Input, InputOutputTypeDefile.Output }));
                schemaCollection.Add(SchemaTool.CreateShortSchema(TextItemNames.TradeClass, columnNumber += 1, TextItemLengthDefine.TradeClass, false, new List<int>() { TradeClassDefine.Genkin, TradeClassDefine.Furikomi, TradeClassDefine.Taten, TradeClassDefine.Koukan, TradeClassDefine.Furikae, TradeClassDefine.Keizoku, TradeClassDefine.Sonota, TradeClassDefine.Teisei }));
                schemaCollection.Add(SchemaTool.CreateMoneySchema(TextItemNames.Money, columnNumber += 1, TextItemLengthDefine.Money));
                schemaCollection.Add(new TextItemSchema(TextItemNames.OtherBankMoney, TextItemType.Money) { ItemLength = TextItemLengthDefine.Money, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.PresentationDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DishonoredDraftDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.BillAndCheckClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.BillAndCheckClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.BillAndCheckNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.BillAndCheckNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.GroupNumber, TextItemType.String) { ItemLength = TextItemLengthDefine.GroupNumber, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.FirstInputDay, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                // Width 6 is given directly here and for RateAfterMaturityDate rather than through
                // TextItemLengthDefine.
                schemaCollection.Add(new TextItemSchema(TextItemNames.InterestRate, TextItemType.String) { ItemLength = 6, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.MaturityDate, TextItemType.Date) { ItemLength = TextItemLengthDefine.Date, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Period1, TextItemType.String) { ItemLength = TextItemLengthDefine.Period1, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Interest, TextItemType.Money) { ItemLength = TextItemLengthDefine.Interest, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.MidtermRate, TextItemType.String) { ItemLength = TextItemLengthDefine.MidtermRate, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.MidtermClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.MidtermClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.PeriodAfterMaturityDate, TextItemType.Date) { ItemLength = TextItemLengthDefine.PeriodAfterMaturityDate, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.RateAfterMaturityDate, TextItemType.String) { ItemLength = 6, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.InterestAfterMaturityDate, TextItemType.Money) { ItemLength = TextItemLengthDefine.InterestAfterMaturityDate, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.TotalInterest, TextItemType.Money) { ItemLength = TextItemLengthDefine.TotalInterest, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.TaxClass, TextItemType.Number) { ItemLength = TextItemLengthDefine.TaxClass, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.TaxRate, TextItemType.String) { ItemLength = TextItemLengthDefine.TaxRate, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.TaxMoney, TextItemType.Money) { ItemLength = TextItemLengthDefine.TaxMoney, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.InterestMinusTax, TextItemType.Money) { ItemLength = TextItemLengthDefine.InterestMinusTax, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Summary, TextItemType.String) { ItemLength = TextItemLengthDefine.Summary, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.Period2, TextItemType.String) { ItemLength = TextItemLengthDefine.Period2, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.DisplaySignOfInterest, TextItemType.Number) { ItemLength = TextItemLengthDefine.DisplaySignOfInterest, ColumnNumber = columnNumber += 1 });
                schemaCollection.Add(new TextItemSchema(TextItemNames.LastDummy, TextItemType.String) { ItemLength = TextItemLengthDefine.TeikiLastDummy, ColumnNumber = columnNumber += 1 });
            }

            #region Sub class

            /// <summary>
            /// 入払区分種別クラス
            /// </summary>
            private static class InputOutputTypeDefile
            {
                /// <summary>
                /// Codes of the 1-wide direction column: 1 maps to Input and 2 to Output in
                /// ConvertInputOutputType.
                /// </summary>
                public const short Input = 1;
                public const short Output = 2;
            }

            /// <summary>
            /// 取引区分種別クラス
            /// </summary>
            protected static class TradeClassDefine
            {
                /// <summary>
                /// The *Name strings are what ConvertTradeClass returns for the matching codes, and
                /// Empty (-1) is the fallback passed to ConvertToInt16 so that a blank column
                /// becomes an empty name instead of an exception.
                /// </summary>
                public const string GenkinName = "現金";
                public const string FurikomiName = "振込";
                public const string TatenName = "他店";
                public const string KoukanName = "交換";
                public const string FurikaeName = "振替";
                public const string KeizokuName = "継続";
                public const string SonotaName = "その他";
                public const string TeiseiName = "訂正";
                public const short Empty = -1;
                public const short Genkin = 10;
                public const short Furikomi = 11;
                public const short Taten = 12;
                public const short Koukan = 13;
                public const short Furikae = 14;
                public const short Keizoku = 15;
                public const short Sonota = 18;
                public const short Teisei = 19;
            }

            /// <summary>
            /// 預金種目種別クラス
            /// </summary>
            protected static class AccountTypeDefine
            {
                /// <summary>
                /// Codes 1, 2, 4, 5, 6 and 7 are the only account types accepted by the schemas,
                /// the reader routing and ConvertAccountTypeName.
                /// </summary>
                public const string FutsuName = "普通預金";
                public const string TozaName = "当座預金";
                public const string TyotikuName = "貯蓄預金";
                public const string TsutiName = "通知預金";
                public const string TeikiName = "定期預金";
                public const string TsumitateName = "積立定期預金";
                public const short Futsu = 1;
                public const short Toza = 2;
                public const short Tyotiku = 4;
                public const short Tsuti = 5;
                public const short Teiki = 6;
                public const short Tsumitate = 7;
            }

            /// <summary>
            /// データ区分種別クラス
            /// </summary>
            private static class DataClassDefine
            {
                /// <summary>
                /// Default (0) is the conversion fallback and matches no record kind, so unreadable
                /// data classes are ignored by ReadFileCore.
                /// </summary>
                public const short Default = 0;
                public const short Header = 1;
                public const short Data = 2;
                public const short Trailer = 8;
                public const short End = 9;
            }

            /// <summary>
            /// 種別コード種別クラス
            /// </summary>
            protected static class ClassCodeDefine
            {
                /// <summary>
                /// The only class code ReadFileCore accepts in a header.
                /// </summary>
                public const string AccountActivityDetail = "03";
            }

            #endregion Sub class

            #region TextItem 構築用定数

            /// <summary>
            /// テキストアイテムスキーマ長さ設定クラス
            /// </summary>
            protected static class TextItemLengthDefine
            {
                /// <summary>
                /// Widths for the three Zengin layouts, grouped header, ordinary data and notice or
                /// time data. Each group, with the shared columns, adds up to LineLength 200;
                /// changing one width needs a matching change elsewhere in the same layout.
                /// </summary>
                public const int DataClass = 1;
                public const int ClassCode = 2;
                public const int CodeClass = 1;
                public const int Date = 6;
                public const int BankCode = 4;
                public const int BankName = 15;
                public const int BranchCode = 3;
                public const int BranchName = 15;
                public const int Dummy = 3;
                public const int AccountType = 1;
                public const int AccountNumber = 10;
                public const int AccountName = 40;
                public const int OverdraftClass = 1;
                public const int PassbookOrDeed = 1;
                public const int ZenZan = 14;
                public const int HeaderLastDummy = 71;

                public const int ProfileClass = 8;
                public const int InputOutputType = 1;
                public const int TradeClass = 2;
                public const int Money = 12;
                public const int BillAndCheckClass = 1;
                public const int BillAndCheckNumber = 7;
                public const int GroupNumber = 3;
                public const int SenderCode = 10;
                public const int SenderName = 48;
                public const int RemittingBank = 15;
                public const int SendingOffice = 15;
                public const int Summary = 20;
                public const int EDIInformation = 20;
                public const int FutsuDataLastDummy = 1;

                public const int IdentityNumber = 8;
                public const int Period1 = 7;
                public const int Interest = 11;
                public const int MidtermRate = 6;
                public const int MidtermClass = 1;
                public const int PeriodAfterMaturityDate = 4;
                public const int InterestAfterMaturityDate = 9;
                public const int TotalInterest = 11;
                public const int TaxClass = 1;
                public const int TaxRate = 4;
                public const int TaxMoney = 10;
                public const int InterestMinusTax = 11;
                public const int Period2 = 5;
                public const int DisplaySignOfInterest = 1;
                public const int TeikiLastDummy = 4;
            }

            /// <summary>
            /// テキストアイテムスキーマ名設定クラス
            /// </summary>
            protected static class TextItemNames
            {
                /// <summary>
                /// Column names used both as schema names and as the switch keys in
                /// SetDataForTextItem, so a name must stay identical in both places.
                /// </summary>
                public const string DataClass = "データ区分";
                public const string ClassCode = "種別コード";
                public const string CodeClass = "コード区分";
                public const string CreateDate = "作成日";
                public const string SettlementDay1 = "勘定日(自)";
                public const string SettlementDay2 = "勘定日(至)";
                public const string BankCode = "銀行コード";
                public const string BankName = "銀行名";
                public const string BranchCode = "支店コード";
                public const string BranchName = "支店名";
                public const string Dummy = "ダミー１";
                public const string AccountType = "預金種目";
                public const string AccountNumber = "口座番号";
                public const string AccountName = "口座名";
                public const string OverdraftClass = "貸越区分";
                public const string PassbookOrDeed = "通帳・証書区分";
                public const string ZenZan = "取引前残高";
                public const string LastDummy = "ダミー２";

                public const string ProfileClass = "照会番号";
                public const string SettlementDay = "勘定日";
                public const string InputOutputDay = "預入・払出日";
                public const string InputOutputType = "入払区分";
                public const string TradeClass = "取引区分";
                public const string Money = "取引金額";
                public const string OtherBankMoney = "うち他店券金額";
                public const string PresentationDay = "交換呈示日";
                public const string DishonoredDraftDay = "不渡返還日";
                public const string BillAndCheckClass = "手形・小切手区分";
                public const string BillAndCheckNumber = "手形・小切手番号";
                public const string GroupNumber = "僚店番号";
                public const string SenderCode = "振込依頼人コード";
                public const string SenderName = "振込依頼人名または契約者番号";
                public const string RemittingBank = "仕向銀行名";
                public const string SendingOffice = "仕向店名";
                public const string Summary = "摘要内容";
                public const string EDIInformation = "EDI情報";

                public const string IdentityNumber = "識別番号";
                public const string FirstInputDay = "当初預入日";
                public const string InterestRate = "利率";
                public const string MaturityDate = "満期日";
                public const string Period1 = "期間(1)";
                public const string Interest = "期間利息";
                public const string MidtermRate = "中間払利率";
                public const string MidtermClass = "中間払区分";
                public const string PeriodAfterMaturityDate = "期後期間";
                public const string RateAfterMaturityDate = "期後利率";
                public const string InterestAfterMaturityDate = "期後利息";
                public const string TotalInterest = "合計利息";
                public const string TaxClass = "税区分";
                public const string TaxRate = "税率";
                public const string TaxMoney = "税額";
                public const string InterestMinusTax = "税引後利息";
                public const string Period2 = "期間(2)";
                public const string DisplaySignOfInterest = "期間利息正負表示";
            }

            /// <summary>
            /// 預金種目の表示テキストを設定する
            /// </summary>
            protected static string ConvertAccountTypeName(short type)
            {
                // Any code outside the six account types throws TormetoArgumentException,
                // including the 0 that ConvertToInt16(0) yields for an unreadable column.
                switch (type)
                {
                    case AccountTypeDefine.Futsu:
                        return AccountTypeDefine.FutsuName;
                    case AccountTypeDefine.Toza:
                        return AccountTypeDefine.TozaName;
                    case AccountTypeDefine.Tyotiku:
                        return AccountTypeDefine.TyotikuName;
                    case AccountTypeDefine.Tsuti:
                        return AccountTypeDefine.TsutiName;
                    case AccountTypeDefine.Teiki:
                        return AccountTypeDefine.TeikiName;
                    case AccountTypeDefine.Tsumitate:
                        return AccountTypeDefine.TsumitateName;
                    default:
                        throw new TormetoArgumentException("不正な 預金種目 が指定されています。");
                }
            }

            /// <summary>
            /// 入払区分を設定します。
            /// </summary>
            protected static InputOutputType ConvertInputOutputType(short type)
            {
                // Only 1 and 2 are valid; any other value throws TormetoArgumentException.
                switch (type)
                {
                    case InputOutputTypeDefile.Input:
                        return Client.Journal.AB50.InputOutputType.Input;
                    case InputOutputTypeDefile.Output:
                        return Client.Journal.AB50.InputOutputType.Output;
                    default:
                        throw new TormetoArgumentException("不正な 入払区分 が指定されています。");
                }
            }

            /// <summary>
            /// 取引区分を設定する
            /// </summary>
            protected static string ConvertTradeClass(short tradeClass)
            {
                switch (tradeClass)
                {
                    // -1 is the fallback for a blank or unreadable trade class column and produces
                    // an empty name rather than an exception.
                    case TradeClassDefine.Empty:
                        return string.Empty;
                    case TradeClassDefine.Genkin:
                        return TradeClassDefine.GenkinName;
                    case TradeClassDefine.Furikomi:
                        return TradeClassDefine.FurikomiName;
                    case TradeClassDefine.Taten:
                        return TradeClassDefine.TatenName;
                    case TradeClassDefine.Koukan:
                        return TradeClassDefine.KoukanName;
                    case TradeClassDefine.Furikae:
                        return TradeClassDefine.FurikaeName;
                    case TradeClassDefine.Keizoku:
                        return TradeClassDefine.KeizokuName;
                    case TradeClassDefine.Sonota:
                        return TradeClassDefine.SonotaName;
                    case TradeClassDefine.Teisei:
                        return TradeClassDefine.TeiseiName;
                    default:
                        throw new TormetoArgumentException("不正な 取引区分 が指定されています。");
                }
            }

            /// <summary>
            /// テキストアイテムの内容をエントリまたはプロパティに設定する
            /// </summary>
            protected static void SetDataForTextItem(EBData ebData, TextItem item)
            {
                // Maps the columns that EBData uses. It is called once with the header reader's
                // items and once with a data reader's items on a cloned header, so header and data
                // fields land on one object. Columns with no case are ignored.
                switch (item.Schema.ItemName)
                {
                    //ヘッダ情報
                    case TextItemNames.AccountNumber:
                        ebData.AccountNumber = item.ConvertToString();
                        break;

                    case TextItemNames.AccountType:
                        // The code is converted with fallback 0 and then named immediately, so an
                        // unreadable account type throws here.
                        ebData.AccountType = item.ConvertToInt16(0);

                        ebData.AccountTypeName = ConvertAccountTypeName(ebData.AccountType);
                        break;

                    case TextItemNames.BankCode:
                        ebData.BankCode = item.ConvertToString();
                        break;

                    case TextItemNames.BankName:
                        ebData.BankName = item.ConvertToString();
                        break;

                    case TextItemNames.BranchCode:
                        ebData.BranchCode = item.ConvertToString();
                        break;

                    case TextItemNames.BranchName:
                        ebData.BranchName = item.ConvertToString();
                        break;

                    //データ情報
                    case TextItemNames.SettlementDay:
                        // The settlement day is a 6-digit era-based date converted to IntDate by
                        // ConvertToIntDate; it is read with ConvertToInt32 without a fallback.
                        ebData.Date = ConvertToIntDate(item.ConvertToInt32());
                        break;

                    case TextItemNames.InputOutputType:
                        ebData.InputOutputType = ConvertInputOutputType(item.ConvertToInt16(0));
                        break;

                    case TextItemNames.TradeClass:
                        // TradeClassDefine.Empty is the fallback, so a blank column gives an empty
                        // TradeClass.
                        ebData.TradeClass = ConvertTradeClass(item.ConvertToInt16(TradeClassDefine.Empty));
                        break;

                    case TextItemNames.Money:
                        // decimal.Zero is the fallback, so an unreadable amount becomes 0 rather
                        // than failing the row.
                        ebData.Money = item.ConvertToDecimal(decimal.Zero);
                        break;

                    case TextItemNames.SenderName:
                        ebData.SenderName = item.ConvertToString();
                        break;

                    case TextItemNames.Summary:
                        ebData.Summary = item.ConvertToString();
                        break;

                    case TextItemNames.EDIInformation:
                        ebData.EDIInformation = item.ConvertToString();
                        break;
                }
            }

            /// <summary>
            /// 全銀データの和暦を IntDate に変更して返します。(IntDate は現行年月日を超えないように調整します。)
            /// </summary>
            private static IntDate ConvertToIntDate(int warekiNumber)
            {
                // Tries eras from the latest index down to 0. The first era for which the number
                // is a valid date and whose converted date is not after today wins. If the value
                // is valid in the latest era but converts to a future date, the previous era is
                // tried next. With no match the result is IntDate.Empty.
                for (int index = WarekiDateInfo.Instance.LatestIndex; 0 <= index; --index)
                {
                    if (Tool.CheckDateWareki(warekiNumber, index))
                    {
                        var seirekiNumber = Tool.ConvertToSeireki(warekiNumber, index);
                        if (seirekiNumber <= (int)IntDate.Today)
                        {
                            return (IntDate)seirekiNumber;
                        }
                    }
                }

                return IntDate.Empty;
            }

            #endregion TextItem 構築用定数

            #endregion Protected Static Methods
        }

        /// <summary>
        /// Plain Zengin reader over the file on disk. Files whose ZenginDataType is not
        /// ExistsNewLine are first rewritten into 200-width lines in a temporary file. CreateReader
        /// then reads that copy, and PostReadFile deletes it.
        /// </summary>
        private class ReceiveZengin : ReceiveZenginBase
        {
            /// <summary>
            /// The name becomes a folder level of the temporary copy's path in TempFile.Create.
            /// </summary>
            public ReceiveZengin(string logonDataAreaName)
            {
                this.m_LogonDataArea = logonDataAreaName;
            }

            #region プロパティ/フィールド

            /// <summary>
            /// Holds the name passed to the constructor for TempFile.Create.
            /// </summary>
            private string m_LogonDataArea = string.Empty;

            #endregion プロパティ/フィールド

            #region Override Methods

            /// <summary>
            /// With ZenginDataType.ExistsNewLine the file is read as it is and no temporary copy is
            /// made. Any other type makes this method cut the text into LineLength pieces and write
            /// them to a temporary file, whose result decides whether the read continues.
            /// </summary>
            protected override bool PreReadFile(EBFileInformation fileInformation)
            {
                if (!base.PreReadFile(fileInformation))
                {
                    return false;
                }

                // 平文データだった場合は、PostReadFile での一時ファイル処理をさせないために return する
                if (fileInformation.ZenginDataType == ZenginDataType.ExistsNewLine)
                {
                    return true;
                }

                // 暗号化データだった場合は、一時ファイルを作成し、 TempFilePath にパスを設定する
                var lines = new List<string>();
                // Filled inside the lambda from the first bytes and then reused for
                // TempFile.Create, so the copy is written in the encoding detected from the
                // source.
                Encoding encoding = null;
                try
                {
                    // Reading and splitting run inside ActionWithAggregatedException; only
                    // TormetoFileIOException is caught below, turning it into the open-failure
                    // message.
                    Tool.ActionWithAggregatedException(() =>
                    {
                        using (FileStream stream = File.OpenRead(fileInformation.Path))
                        using (BinaryReader streamReader = new BinaryReader(stream))
                        {
                            // バイト配列を取得する
                            byte[] cbuffer = streamReader.ReadBytes(100);

                            // 文字列検証
                            encoding = StringTool.DetectEncoding(cbuffer);
                            // The whole file is read again by path with the detected encoding; the
                            // first 100 bytes serve only for detection.
                            var text = File.ReadAllText(fileInformation.Path, encoding);
                            // The loop works in the width units returned by
                            // StringTool.GetStringWidth, which are the units
                            // StringTool.GetSubString takes, not in character counts.
                            int textWidth = StringTool.GetStringWidth(text);
                            // Steps by 200 width units. For width 450 the pieces start at 0, 200
                            // and 400, the last being 50 wide. The bound index < textWidth - 1
                            // means a final piece of width 1 is not emitted: for width 401 the
                            // loop stops after index 200.
                            for (int index = 0; index < textWidth - 1; index += LineLength)
                            {
                                // Only the last piece can be shorter than 200; all earlier pieces
                                // are exactly LineLength wide.
                                if ((index + LineLength) > textWidth)
                                {
                                    // 200文字になるまでの位置の文結果(200文字に満たない数)が返ってきた場合
                                    lines.Add(StringTool.GetSubString(text, index, textWidth - index));
                                }
                                else
                                {
                                    lines.Add(StringTool.GetSubString(text, index, LineLength));
                                }
                            }

                            stream.Close();
                        }
                    });
                }
                catch (TormetoFileIOException)
                {
                    fileInformation.ErrorMessage = "ファイルを開けませんでした。";
                    fileInformation.SuccessRead = false;
                    return false;
                }

                // 文字列検証に失敗している可能性もあるが、この時点では確定できず
                // 以降の処理(SetReadError)でエラー処理するようにしている
                return TempFile.Create(fileInformation, this.m_LogonDataArea, lines, encoding);
            }

            /// <summary>
            /// Deletes the temporary copy, if one was created; TempFile.Delete does nothing when
            /// TempFilePath is empty.
            /// </summary>
            protected override void PostReadFile(EBFileInformation fileInformation)
            {
                base.PostReadFile(fileInformation);

                // 一時ファイルを破棄する
                TempFile.Delete(fileInformation);
            }

            #endregion Override Methods

            #region Private Methods

            /// <summary>読込対象のファイルパスを取得します。 (暗号化データの場合は PreReadFile にて一時ファイルを作成して成功されています)</summary>
            private static string GetTargetFilePath(EBFileInformation fileInformation)
            {
                // An entry with a TempFilePath is read from that path; otherwise from the original
                // Path.
                if (string.IsNullOrEmpty(fileInformation.TempFilePath))
                {
                    return fileInformation.Path;
                }

                return fileInformation.TempFilePath;
            }

            #endregion Private Methods

            /// <summary>
            /// TextFileSeparator.Non means the line is split only by the schema's column widths.
            /// </summary>
            protected override ITextReader CreateReader(EBFileInformation fileInformation)
            {
                // The temporary copy is read with TextEncodingType.Default, whatever encoding
                // TempFile.Create wrote it in.
                var reader = new EBTextFileReader(GetTargetFilePath(fileInformation), TextEncodingType.Default, TextFileSeparator.Non);
                reader.IgnoreEmptyLine = true;

                return reader;
            }
        }

        /// <summary>
        /// Zengin reader fed from TextLineList, which PreReadFile fills from the DecryptFileReader
        /// pass over Path. It also cuts the text into 200-width lines when the first line is longer
        /// than a record.
        /// </summary>
        private class ReceiveEncryptedZengin : ReceiveZenginBase
        {
            /// <summary>
            /// Failure handling matches ReceiveEncryptedAnser. A failed pass copies the error
            /// fields from the helper, and empty text fails with the no-data message and the erase
            /// mark. Only then are the lines built.
            /// </summary>
            protected override bool PreReadFile(EBFileInformation fileInformation)
            {
                if (!base.PreReadFile(fileInformation))
                {
                    return false;
                }

                // EB データファイルを復号化して文字列にする
                var dataText = string.Empty;
                // dataText keeps its initial empty value when the helper caught an exception.
                var target = DecryptFileReaderHelper(() =>
                {
                    var reader = new DecryptFileReader(fileInformation.Path);
                    dataText = reader.Read();
                });

                // 復号化に失敗したら、復号化時のエラー情報を格納して処理を終了させる
                if (!target.SuccessRead)
                {
                    fileInformation.EBToolException = target.EBToolException;
                    fileInformation.SuccessRead = target.SuccessRead;
                    fileInformation.IsEraseTarget = target.IsEraseTarget;

                    return false;
                }

                if (string.IsNullOrEmpty(dataText))
                {
                    fileInformation.ErrorMessage = "受入可能なデータがありませんでした。";
                    fileInformation.SuccessRead = false;
                    fileInformation.IsEraseTarget = true;
                    return false;
                }

                // 復号化に成功した場合は、文字列を改行記号(\r\n)で分解して一行ごとにリストにしたものを格納する
                // 復号化した結果が、LineLength を超えていた場合は一行扱いになってしまうため
                // LineLength を超えた場合は分割する
                var textArray = dataText.Split(new string[] { "\r", "\n", "\r\n" }, StringSplitOptions.None);
                // With "\r" listed first, Split treats a "\r\n" pair as two breaks and leaves an
                // empty entry between lines. The reader from CreateReader is created with
                // IgnoreEmptyLine set.
                var textList = new List<string>();
                // Only the first line's width is tested. When it exceeds 200 the whole text is cut
                // into 200-width pieces first and each piece is split at line breaks; 600 units
                // without breaks give three lines.
                if (StringTool.GetStringWidth(textArray[0]) > LineLength)
                {
                    // SplitByLength runs over the whole text, line breaks included, so a break
                    // inside a piece splits that piece into further entries.
                    var splitArray = StringTool.SplitByLength(dataText, LineLength);
                    // LineLength を超えた場合は分割して一行になるように改行記号(\r\n)で分解する
                    foreach (var array in splitArray)
                    {
                        textList.AddRange(array.Split(new string[] { "\r", "\n", "\r\n" }, StringSplitOptions.None));
                    }
                }
                else
                {
                    textList.AddRange(textArray);
                }

                // CreateReader reads this list; PostReadFile sets it back to null after the read.
                fileInformation.TextLineList = textList;
                return true;
            }

            protected override void PostReadFile(EBFileInformation fileInformation)
            {
                base.PostReadFile(fileInformation);

                // TempFile に格納した EB データを破棄する
                fileInformation.TextLineList = null;
            }

            protected override ITextReader CreateReader(EBFileInformation fileInformation)
            {
                // Each call builds a new TextReader over the same stored list, so the three
                // readers in ReadFileCore each walk the lines independently.
                return new TextReader(fileInformation.TextLineList, TextFileSeparator.Non) { IgnoreEmptyLine = true };
            }
        }

        /// <summary>
        /// Reads ZEDI camt.052 XML through Camt052Reader and turns each account report and entry
        /// into EBData. It reuses the Zengin constants, code tables and name conversions but never
        /// the text readers. Both core methods are replaced here, and subclasses change only where
        /// the XML text comes from, through ReadXmlText.
        /// </summary>
        private class ReceiveZediBase : ReceiveZenginBase
        {
            #region プロパティ/フィールド

            /// <summary>
            /// Checks a parsed document with the same schema builders the Zengin text uses, so XML
            /// values must fit the same widths and code lists. For example, a bank code must be
            /// exactly 4 characters and a branch code exactly 3.
            /// </summary>
            private static class Camt052Validator
            {
                /// <summary>
                /// 引数に渡された Camt052 の内容に不正がないか検証する(簡易的な検証のみ)
                /// </summary>
                public static bool Validate(BECamt052 beCamt052)
                {
                    // Every report is checked, header first, then all of its entries; the first
                    // failure ends validation with false.
                    foreach (var rpt in beCamt052.BkToCstmrAcctRpt.Rpt)
                    {
                        // header の検証
                        if (!ValidateHeader(rpt.Acct))
                        {
                            return false;
                        }

                        // data の検証
                        if (!ValidateDatas(rpt.Ntry))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                /// <summary>
                /// Checks the account number, the account type (the part GetStartSubString(1)
                /// returns), the bank code and the branch code. RetrieveEBDataHeader later parses
                /// that same account type part with Int16.Parse.
                /// </summary>
                private static bool ValidateHeader(BECamt052.BEBkToCstmrAcctRpt.BERpt.BEAcct acct)
                {
                    // 口座番号
                    if (!ValidateAccountNumber(acct.Id.Othr.Id))
                    {
                        return false;
                    }

                    // 預金種目
                    if (!ValidateAccountType(acct.Tp.Prtry.GetStartSubString(1)))
                    {
                        return false;
                    }

                    // 銀行コード
                    if (!ValidateBankCode(acct.Svcr.FinInstnId.ClrSysMmbId.MmbId))
                    {
                        return false;
                    }

                    // 支店コード
                    if (!ValidateBranchCode(acct.Svcr.BrnchId.Id))
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// TrueForAll returns true for an empty entry list, so a report with no entries
                /// passes.
                /// </summary>
                private static bool ValidateDatas(List<BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry> ntries)
                {
                    // Each entry needs a valid direction code, a trade class from the
                    // ordinary-deposit list and an amount that fits the 12-wide money schema.
                    return ntries.TrueForAll(ntry =>
                    {
                        // 入払区分
                        if (!ValidateInputOutputType(ntry.CdtDbtInd))
                        {
                            return false;
                        }

                        // 取引区分
                        if (!ValidateInputTradeClass(ntry.BkTxCd.Prtry.Cd))
                        {
                            return false;
                        }

                        // 取引金額
                        if (!ValidateMoney(ntry.Amt))
                        {
                            return false;
                        }

                        return true;
                    });
                }

                // helper

                private static bool ValidateAccountNumber(string number)
                {
                    // The schema is built only to call ValidateTextItem; column number 0 is used
                    // because no line is being split.
                    return SchemaTool.CreateHalfNumberSchema(TextItemNames.AccountNumber, 0, TextItemLengthDefine.AccountNumber, 0).ValidateTextItem(number);
                }

                private static bool ValidateAccountType(string type)
                {
                    // Same six account types as the Zengin header schema.
                    return SchemaTool.CreateShortSchema(TextItemNames.AccountType, 0, TextItemLengthDefine.AccountType, true, new List<int>() { AccountTypeDefine.Futsu, AccountTypeDefine.Toza, AccountTypeDefine.Tyotiku, AccountTypeDefine.Tsuti, AccountTypeDefine.Teiki, AccountTypeDefine.Tsumitate }).ValidateTextItem(type);
                }

                private static bool ValidateBankCode(string code)
                {
                    return SchemaTool.CreateHalfNumberSchema(TextItemNames.BankCode, 0, TextItemLengthDefine.BankCode, TextItemLengthDefine.BankCode).ValidateTextItem(code);
                }

                private static bool ValidateBranchCode(string code)
                {
                    return SchemaTool.CreateHalfNumberSchema(TextItemNames.BranchCode, 0, TextItemLengthDefine.BranchCode, TextItemLengthDefine.BranchCode).ValidateTextItem(code);
                }

                private static bool ValidateInputOutputType(string type)
                {
                    // Required plus a regular expression over "CRDT" and "DBIT";
                    // ConvertInputOutputType later maps the value with an exact match.
                    return new TextItemSchema(TextItemNames.InputOutputType, TextItemType.String)
                    {
                        Validators = { new RequiredValidator(), new RegexValidator("CRDT|DBIT") }
                    }.ValidateTextItem(type);
                }

                private static bool ValidateInputTradeClass(string inputTradeClass)
                {
                    return SchemaTool.CreateShortSchema(TextItemNames.TradeClass, 0, TextItemLengthDefine.TradeClass, false, new List<int>() { TradeClassDefine.Genkin, TradeClassDefine.Furikomi, TradeClassDefine.Taten, TradeClassDefine.Koukan, TradeClassDefine.Furikae, TradeClassDefine.Sonota, TradeClassDefine.Teisei }).ValidateTextItem(inputTradeClass);
                }

                private static bool ValidateMoney(decimal money)
                {
                    // The decimal amount is turned back into text so the same money schema as the
                    // Zengin data can check it.
                    return SchemaTool.CreateMoneySchema(TextItemNames.Money, 0, TextItemLengthDefine.Money).ValidateTextItem(money.ToString());
                }
            }

            #endregion プロパティ/フィールド

            #region Implemented Methods

            /// <summary>
            /// ZEDI overrides both core methods and never builds a text reader, so this override is
            /// never reached by the shared read sequence.
            /// </summary>
            protected override ITextReader CreateReader(EBFileInformation fileInformation)
            {
                throw new NotSupportedException();
            }

            /// <summary>xml ファイルから銀行名取得のみ行う</summary>
            protected override void ReadBankNameCore(EBFileInformation fileInformation)
            {
                // Success is assumed. An EDI parse error or failed validation switches it off
                // through SetReadError, while a TormetoFileIOException is swallowed and leaves
                // whatever the entry already holds.
                fileInformation.SuccessRead = true;

                try
                {
                    // ReadXmlText is virtual: the base reads Path as text, and
                    // ReceiveEncryptedZedi returns the DecryptFileReader result or throws
                    // TormetoFileIOException.
                    var beCamt052 = new Camt052Reader().Retrieve(this.ReadXmlText(fileInformation));

                    if (!Camt052Validator.Validate(beCamt052))
                    {
                        SetReadError(fileInformation);
                        return;
                    }

                    // Only the first report's institution name is used; Rpt[0] assumes at least
                    // one report in the document.
                    fileInformation.BankName = beCamt052.BkToCstmrAcctRpt.Rpt[0].Acct.Svcr.FinInstnId.Nm;
                    fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(fileInformation.BankName, fileInformation.FileInformationText);
                }
                catch (TormetoFinancialEdiException)
                {
                    // SetReadError here sets the generic format message and the erase mark even
                    // though only the bank name was wanted.
                    SetReadError(fileInformation);
                }
                catch (TormetoFileIOException)
                {
                    // ファイルへのアクセスエラーは意図的にスルーする
                }
            }

            /// <summary>
            /// The whole document is parsed and validated before any row is produced, so a bad
            /// entry anywhere rejects the file. A TormetoFinancialEdiException fails the file
            /// through SetReadError. A TormetoFileIOException returns with the error fields that
            /// DecryptFile stored on the entry.
            /// </summary>
            protected override void ReadFileCore(EBFileInformation fileInformation)
            {
                try
                {
                    // EBDataList was already cleared by ReadFile before this method runs.
                    var beCamt052 = new Camt052Reader().Retrieve(this.ReadXmlText(fileInformation));

                    if (!Camt052Validator.Validate(beCamt052))
                    {
                        SetReadError(fileInformation);
                        return;
                    }

                    // ConvertToEBData is lazy, so the conversions, Int16.Parse included, run while
                    // this loop iterates, inside the try block.
                    foreach (var ebData in ConvertToEBData(beCamt052))
                    {
                        // An empty FileInfomationText_TableDisplay marks that the bank name has
                        // not yet been appended. Setting it on the first row stops later rows from
                        // appending again; the mark lives on the entry rather than in a local.
                        if (!string.IsNullOrEmpty(fileInformation.FileInformationText) && string.IsNullOrEmpty(fileInformation.FileInfomationText_TableDisplay))
                        {
                            fileInformation.FileInformationText = Receive.CreateFileInfoTextWithBankName(ebData.BankName, fileInformation.FileInformationText);
                            fileInformation.FileInfomationText_TableDisplay = StringTool.GetSubString(fileInformation.FileInformationText, 0, Receive.FileInformationTableDisplayTextMaxLength);
                        }

                        ebData.FileInformation = fileInformation;
                        EBDataList.Add(ebData);
                    }
                }
                catch (TormetoFinancialEdiException)
                {
                    SetReadError(fileInformation);
                    return;
                }
                catch (TormetoFileIOException)
                {
                    // SuccessRead is left as DecryptFile set it (false), together with its
                    // EBToolException and erase flag.
                    return;
                }

                // A valid document with no rows, e.g. no entries or no transaction details, fails
                // with the no-data message and is marked for erasing.
                if (EBDataList.Count > 0)
                {
                    fileInformation.SuccessRead = true;
                }
                else
                {
                    fileInformation.ErrorMessage = "受入可能なデータがありませんでした。";
                    fileInformation.SuccessRead = false;
                    fileInformation.IsEraseTarget = true;
                }
            }

            #endregion Implemented Methods

            #region Virtual Methods

            /// <summary>
            /// xml ファイルを読み込み xml データが含まれている string を返します。
            /// </summary>
            protected virtual string ReadXmlText(EBFileInformation fileInformation)
            {
                // StreamReader(path) reads as UTF-8 and switches encoding when the file begins
                // with a byte order mark.
                using (StreamReader sr = new StreamReader(fileInformation.Path))
                {
                    return sr.ReadToEnd();
                }
            }

            #endregion Virtual Methods

            #region Private Methods

            /// <summary>
            /// Flattens reports into rows lazily: one header per report, then the rows each entry
            /// produces. An account with several entries and several transaction details gives one
            /// row per detail.
            /// </summary>
            private IEnumerable<EBData> ConvertToEBData(BECamt052 beCamt052)
            {
                // Reports are converted in document order, so EBDataList keeps the XML order.
                foreach (var rpt in beCamt052.BkToCstmrAcctRpt.Rpt)
                {
                    var ebDataHeader = RetrieveEBDataHeader(rpt.Acct);

                    foreach (var ebData in RetrieveEBDatas(ebDataHeader, rpt.Ntry))
                    {
                        yield return ebData;
                    }
                }
            }

            /// <summary>
            /// Builds the per-account fields every row of the report shares. The account type is
            /// parsed from the part GetStartSubString(1) returns and named with the Zengin table,
            /// so it must be one of the six codes that Camt052Validator already checked.
            /// </summary>
            private EBData RetrieveEBDataHeader(BECamt052.BEBkToCstmrAcctRpt.BERpt.BEAcct acct)
            {
                // Type is ZEDI so later code can tell these rows from those read from Zengin text,
                // even though the fields are the same.
                var result = new EBData()
                {
                    Type = EBDataFormatType.ZEDI,
                    AccountNumber = acct.Id.Othr.Id,
                    AccountType = Int16.Parse(acct.Tp.Prtry.GetStartSubString(1)),
                };
                // Throws TormetoArgumentException for codes outside the six account types;
                // validation has rejected such values before this runs.
                result.AccountTypeName = ReceiveZenginBase.ConvertAccountTypeName(result.AccountType);
                result.BankCode = acct.Svcr.FinInstnId.ClrSysMmbId.MmbId;
                result.BankName = acct.Svcr.FinInstnId.Nm;
                result.BranchCode = acct.Svcr.BrnchId.Id;
                result.BranchName = acct.Svcr.BrnchId.Nm;

                return result;
            }

            /// <summary>
            /// Clones the header once per entry and sets the entry's trade class, direction,
            /// amount, summary and booking date. It then yields whatever RetrieveEDIInfos yields
            /// for the entry's first detail block.
            /// </summary>
            private IEnumerable<EBData> RetrieveEBDatas(EBData ebDataHeader, List<BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry> ntries)
            {
                foreach (var ntry in ntries)
                {
                    // A separate clone per entry keeps one entry's values from leaking into the
                    // next.
                    var ebDataForData = ebDataHeader.Clone();
                    // The proprietary code is parsed as a number and named with the Zengin trade
                    // class table; a code outside that table throws TormetoArgumentException.
                    ebDataForData.TradeClass = ReceiveZenginBase.ConvertTradeClass(Int16.Parse(ntry.BkTxCd.Prtry.Cd));
                    ebDataForData.InputOutputType = ConvertInputOutputType(ntry.CdtDbtInd);
                    ebDataForData.Money = ntry.Amt;
                    // Removes everything from the last colon on, then trims; when
                    // RemoveDummyString returns null, the ?. keeps Summary null.
                    ebDataForData.Summary = RemoveDummyString(ntry.AddtlNtryInf)?.Trim();
                    // Only the date part of the booking date is kept and cast to IntDate.
                    ebDataForData.Date = (IntDate)ntry.BookgDt.Dt.Date;

                    // Only NtryDtls_Rcdt[0] is read; any further detail blocks of the entry are
                    // not converted.
                    foreach (var ebDataEDIInfo in RetrieveEDIInfos(ebDataForData, ntry.NtryDtls_Rcdt[0]))
                    {
                        yield return ebDataEDIInfo;
                    }
                }
            }

            /// <summary>
            /// Cuts the text at its last colon. "PAYMENT REF:0001" becomes "PAYMENT REF", and
            /// "A:B:C" becomes "A:B". Text without a colon and null or whitespace-only text come
            /// back unchanged.
            /// </summary>
            private string RemoveDummyString(string text)
            {
                if (string.IsNullOrWhiteSpace(text))
                {
                    return text;
                }

                // LastIndexOf finds the final colon, so only the last colon-separated part is
                // removed.
                var index = text.LastIndexOf(':');

                if (index < 0)
                {
                    return text;
                }

                return text.Remove(index);
            }

            /// <summary>
            /// Produces the rows for one entry. Account types 1, 2 and 4 give one row per
            /// transaction detail with sender, EDI reference and ZEDI model filled in. Types 5, 6
            /// and 7 give a single row without those fields. Any other type throws
            /// TormetoArgumentException.
            /// </summary>
            private IEnumerable<EBData> RetrieveEDIInfos(EBData ebDataBase, BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry.BENtryDtls_Rcdt ntryDtls_Rcdt)
            {
                // This first clone is the row yielded for the notice and time deposit types; the
                // ordinary-deposit branch replaces it per detail.
                var ebData = ebDataBase.Clone();

                switch (ebData.AccountType)
                {
                    // 普通、当座、貯蓄預金のとき
                    // xml では取引情報が複数格納される可能性があるため一つ一つオブジェクト化する必要がある
                    case AccountTypeDefine.Futsu:
                    case AccountTypeDefine.Toza:
                    case AccountTypeDefine.Tyotiku:
                        // An entry with an empty TxDtls list yields no rows at all for ordinary,
                        // current and savings accounts.
                        foreach (var txDtls in ntryDtls_Rcdt.TxDtls)
                        {
                            // Cloning from the entry's base each time keeps sender and EDI values
                            // of one detail out of the next.
                            ebData = ebDataBase.Clone();
                            ebData.SenderName = txDtls.RltdPties.Dbtr.Nm;
                            ebData.EDIInformation = txDtls.RltdRmtInf.RmtId;
                            ebData.ZediModel = RetrieveZediModel(txDtls.RmtInf.Ustrd);
                            yield return ebData;
                        }
                        break;

                    // 通知、定期、積立定期預金のとき
                    // xml では RmtInf に口座種別関連の情報は格納されないので SenderName 等、他の必要なデータを EBData に
                    // 格納して呼び出し元でまとめて処理を行う
                    case AccountTypeDefine.Tsuti:
                    case AccountTypeDefine.Teiki:
                    case AccountTypeDefine.Tsumitate:
                        // One row per entry, carrying only the header and entry fields set in
                        // RetrieveEBDatas.
                        yield return ebData;
                        break;

                    default:
                        throw new TormetoArgumentException("不正な 預金種目 が指定されています。");
                }
            }

            /// <summary>
            /// 引数に渡された取引情報から知財情報の ustrd 要素のリストを取り出し、ZediModel の最初の要素を返す
            /// </summary>
            private BEZediModel RetrieveZediModel(List<string> ustrds)
            {
                // The unstructured remittance lines are parsed as a whole; a null result leaves
                // ZediModel null on the row.
                var beFinancialEdiInfo = BEFinancialEdiInformation.Parse(ustrds);

                if (beFinancialEdiInfo == null)
                {
                    return null;
                }

                // Only the first model is used; a null or empty model list gives null.
                return beFinancialEdiInfo.ZediModelList?.FirstOrDefault();
            }

            /// <summary>
            /// xml データの入払区分の文字列を EBData が持つ列挙体に変換して返す
            /// </summary>
            private Client.Journal.AB50.InputOutputType ConvertInputOutputType(string typeText)
            {
                // Exact, case-sensitive match: "CRDT" is Input and "DBIT" is Output, and anything
                // else throws TormetoArgumentException.
                switch (typeText)
                {
                    case "CRDT":
                        return Client.Journal.AB50.InputOutputType.Input;

                    case "DBIT":
                        return Client.Journal.AB50.InputOutputType.Output;

                    default:
                        throw new TormetoArgumentException("不正な 入払区分 が指定されています。");
                }
            }

            #endregion Private Methods
        }

        /// <summary>
        /// ZEDI reader for folder files paired with an .eof file. It changes only where the XML
        /// text comes from, running a DecryptFileReader pass inside the core methods instead of in
        /// PreReadFile.
        /// </summary>
        private class ReceiveEncryptedZedi : ReceiveZediBase
        {
            #region Override Methods

            /// <summary>
            /// Called from both ReadFileCore and ReadBankNameCore, so a failure surfaces as the
            /// exception that DecryptFile throws.
            /// </summary>
            protected override string ReadXmlText(EBFileInformation fileInformation)
            {
                return DecryptFile(fileInformation);
            }

            #endregion Override Methods

            #region Private Methods

            /// <summary>
            /// 暗号化されたファイルを復号化し xml のデータを含む string を返します。
            /// </summary>
            private string DecryptFile(EBFileInformation fileInformation)
            {
                // Stays empty when DecryptFileReaderHelper caught an exception.
                var dataText = string.Empty;
                // ReadXml is used here, where the text-format readers call Read.
                var target = DecryptFileReaderHelper(() =>
                {
                    var reader = new DecryptFileReader(fileInformation.Path);
                    dataText = reader.ReadXml();
                });

                // 復号化に失敗したら、復号化時のエラー情報を格納して処理を終了させる
                if (!target.SuccessRead)
                {
                    fileInformation.EBToolException = target.EBToolException;
                    fileInformation.SuccessRead = target.SuccessRead;
                    fileInformation.IsEraseTarget = target.IsEraseTarget;

                    // Rethrows the wrapped exception. ReadFileCore and ReadBankNameCore catch
                    // TormetoFileIOException and return quietly, with the error details already
                    // stored on fileInformation.
                    throw fileInformation.EBToolException;
                }

                // Returned as is, even when empty; Camt052Reader then decides whether the text is
                // a valid document.
                return dataText;
            }

            #endregion Private Methods
        }
    }
}
