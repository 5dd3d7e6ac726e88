// STAND-IN: the bank-communication software's encryption of the transfer data it sends (暗号通信文書).
// The encryption uses the software's and the bank's keys, which are not on this machine. The stand-in
// writes the data as it is: the fixed-length text in Shift_JIS (as the banks read it) with the extension
// .txt, the XML in UTF-8 with the extension .xml, so the file the software would pick up is real data.
using System.IO;
using System.Text;

namespace TORMETO.EBTool
{
    /// <summary>EB ソフトが送る振込データのファイルを書きます（代役: 暗号化せずにそのまま書きます）。</summary>
    public class EncryptFileWriter
    {
        private readonly string m_Path;

        /// <summary>書くファイルのパス（拡張子は書く形式で付け直します）で初期化します。</summary>
        public EncryptFileWriter(string path)
        {
            m_Path = path;
        }

        /// <summary>固定長のテキスト（全銀協の形式）を書きます。</summary>
        public void Write(string text)
        {
            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding("shift_jis");
            }
            catch (System.ArgumentException)
            {
                encoding = Encoding.UTF8;
            }
            File.WriteAllText(Path.ChangeExtension(m_Path, "txt"), text, encoding);
        }

        /// <summary>XML（ISO 20022 pain.001）を書きます。</summary>
        public void WriteXml(string xml)
        {
            File.WriteAllText(Path.ChangeExtension(m_Path, "xml"), xml, new UTF8Encoding(false));
        }
    }
}
