// STAND-IN: the bank's decryption of encrypted EB data files (入出金明細・振込入金通知の暗号化ファイル).
// The files are encrypted by the bank's delivery software with the bank's keys; neither the software nor
// the keys are on this machine. Every read fails with an IOException, so AB50 reports the file as
// unreadable ("アクセスエラー") and leaves it in place; plain (unencrypted) files are read as usual.
using System.IO;

namespace TORMETO.EBTool
{
    /// <summary>暗号化された EB データファイルを復号して読みます（代役: 復号できないので常に例外）。</summary>
    public class DecryptFileReader
    {
        private readonly string m_Path;

        public DecryptFileReader(string path)
        {
            m_Path = path;
        }

        /// <summary>復号した固定長のテキスト（全銀・アンサー形式）を返します。</summary>
        public string Read()
        {
            throw new IOException("暗号化された EB データファイルは復号できません: " + m_Path);
        }

        /// <summary>復号した XML（ZEDI 形式）を返します。</summary>
        public string ReadXml()
        {
            throw new IOException("暗号化された EB データファイルは復号できません: " + m_Path);
        }
    }
}
