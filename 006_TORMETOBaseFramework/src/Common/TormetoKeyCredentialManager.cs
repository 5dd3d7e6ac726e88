/*
 * Checks a passwordless-login signature against a registered public key and returns the outcome as
 * a BusinessResult, turning format and cryptographic errors into error codes instead of
 * exceptions.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードレス認証の署名を確かめます。利用者の端末は、サーバーが出したチャレンジコード（UTF-8）に
    /// 端末の秘密鍵で RSA 署名（SHA-256、PKCS#1 v1.5）し、署名を Base64 で送ります。登録した公開鍵は
    /// RSA の XML 形式（RSAKeyValue）です。
    /// </summary>
    public static class TormetoKeyCredentialManager
    {
        /// <summary>署名が公開鍵で確かめられれば Success、そうでなければ Error の結果を返します。</summary>
        public static BusinessResult Verify(string challengeCode, string signature, string publicKey)
        {
            var result = new BusinessResult();
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    // A malformed XML key throws CryptographicException and a null key throws
                    // ArgumentNullException; both end up as KEYCRED002.
                    rsa.FromXmlString(publicKey);
                    // A null challenge or signature is treated as empty, and a signature that
                    // isn't valid Base64 throws FormatException, which also gives KEYCRED002.
                    bool valid = rsa.VerifyData(Encoding.UTF8.GetBytes(challengeCode ?? string.Empty),
                        CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(signature ?? string.Empty));
                    if (valid)
                    {
                        // Success is set only when verification passes.
                        result.Status = BusinessStatus.Success;
                    }
                    else
                    {
                        result.SetErrorInfo("KEYCRED001", "パスワードレス認証の署名が一致しません。");
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentNullException)
            {
                // Exceptions of any other type propagate to the caller.
                result.SetErrorInfo("KEYCRED002", "パスワードレス認証の署名または公開鍵の形式が正しくありません。");
            }
            return result;
        }
    }
}
