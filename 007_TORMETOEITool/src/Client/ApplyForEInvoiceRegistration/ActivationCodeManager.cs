using System;
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// アクティベーションコード（4文字×3組、例 "A2C3-DE4F-5G6H"）の作成、暗号化、照合を行います。
    /// コードは管理IDと組にして暗号化し、別の申請のコードでは一致しません。
    /// </summary>
    internal static class ActivationCodeManager
    {
        // 入力欄が受け付ける文字（B、I、1、8 は読み違えやすいので使わない）
        private const string Characters = "ACDEFGHJKLMNOPQRSTUVWXYZ02345679";

        /// <summary>新しいアクティベーションコードを作成します。</summary>
        public static string Create()
        {
            var bytes = new byte[12];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var code = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0 && i % 4 == 0)
                {
                    code.Append('-');
                }
                code.Append(Characters[bytes[i] % Characters.Length]);
            }
            return code.ToString();
        }

        /// <summary>コードを管理IDと組にして暗号化します。</summary>
        public static string Encrypt(string activationCode, Guid managementId)
        {
            return CryptoTool.EncryptActivationCode(CreatePlainText(activationCode, managementId));
        }

        /// <summary>入力されたコードが保存された暗号化コードと一致するかを返します。</summary>
        public static bool Equals(string inputCode, string encryptedCode, Guid managementId)
        {
            if (string.IsNullOrWhiteSpace(inputCode) || string.IsNullOrEmpty(encryptedCode))
            {
                return false;
            }
            try
            {
                return string.Equals(CryptoTool.DecryptActivationCode(encryptedCode), CreatePlainText(inputCode, managementId), StringComparison.Ordinal);
            }
            catch (CryptographicException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static string CreatePlainText(string activationCode, Guid managementId)
        {
            return managementId.ToString("N") + ":" + activationCode.Trim().ToUpperInvariant();
        }
    }
}
