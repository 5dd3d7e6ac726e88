using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// 暗号化した設定ファイルを復号して <paramref name="destinationPath"/> に書きます。
        /// 鍵は設定の DataProtectionKey から作り、初期化ベクターは <paramref name="iv"/> の先頭 16 バイトです。
        /// </summary>
        public static void DecryptFile(string sourcePath, string destinationPath, byte[] iv)
        {
            byte[] vector = new byte[16];
            System.Array.Copy(iv, vector, System.Math.Min(iv.Length, vector.Length));
            File.WriteAllBytes(destinationPath, DecryptByRijndael(File.ReadAllBytes(sourcePath), DeriveKey("File", 32), vector));
        }
    }
}
