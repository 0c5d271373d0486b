/*
 * Encrypts and decrypts strings with RijndaelManaged by passing UTF-8 bytes through a CryptoStream
 * that writes into a MemoryStream. The ciphertext is carried as Base64 text. Both methods read the
 * same Key and Iv fields, so Decrypt can reverse only output produced with those same bytes. Any
 * exception inside either method is swallowed and reported as a null result, so callers must check
 * for null.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Soldetia.Common
{
    /// <summary>
    /// 加密方法
    /// </summary>

    public sealed class CryptoData
    {
        #region 加密

        //二个加密算法完全相同的密钥和初始化向量
        private byte[] Key = new byte[16];
        /// <summary>
        /// With default settings, RijndaelManaged uses 128-bit blocks, CBC mode and PKCS7 padding.
        /// A 16-byte Key selects a 128-bit key, and Iv must match the block size.
        /// </summary>
        private byte[] Iv = new byte[16];

        /// <summary>
        /// 对字符串进行Rijndael算法加密，再转换成Base64编码输出；如果失败返回null（请自行判断）
        /// </summary>
        /// <param name="decryptString">要加密的原文</param>
        /// <returns>返回的字符串</returns>
        public string Encrypt(string decryptString)
        {
            string encryptResult = null;

            MemoryStream ms = new MemoryStream();
            RijndaelManaged mrij = new RijndaelManaged();
            CryptoStream cs = null;
            try
            {
                cs = new CryptoStream(ms, mrij.CreateEncryptor(Key, Iv), CryptoStreamMode.Write);
                byte[] encryptData = Encoding.UTF8.GetBytes(decryptString);//encodeing是 UTF-8
                cs.Write(encryptData, 0, encryptData.Length);
                // FlushFinalBlock pads and writes the last block; reading ms.ToArray before it
                // would miss that block.
                cs.FlushFinalBlock();
                encryptResult = Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                // A null decryptString makes GetBytes throw, which lands here and yields null.
                encryptResult = null;
            }
            finally
            {
                cs.Close();
                ms.Close();

            }
            return encryptResult;
        }
        #endregion

        #region 解密

        /// <summary>
        /// 先对字符串进行Base64解码，再进行Rijndael算法解密后输出；如果失败则输出null（请自行判断）
        /// </summary>
        /// <param name="encryptString">要解密的Base64字符串</param>
        public string Decrypt(string encryptString)
        {
            string decryptResult = null;

            MemoryStream ms = new MemoryStream();
            RijndaelManaged mrij = new RijndaelManaged();
            CryptoStream cs = null;
            try
            {
                cs = new CryptoStream(ms, mrij.CreateDecryptor(Key, Iv), CryptoStreamMode.Write);

                // Malformed Base64 throws FormatException here, which is caught and turned into
                // null.
                byte[] decryptData = Convert.FromBase64String(encryptString);

                cs.Write(decryptData, 0, decryptData.Length);
                // Padding is checked when the final block is processed, so a wrong key or altered
                // ciphertext usually throws here.
                cs.FlushFinalBlock();
                // The decrypted bytes are decoded as UTF-8, mirroring the encoding used in
                // Encrypt.
                decryptResult = Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                decryptResult = null;
            }
            finally
            {
                //解密失败时最后一块无法处理，关闭cs会再处理一次而抛出异常
                if (decryptResult != null)
                {
                    cs.Close();
                }
                ms.Close();
            }

            return decryptResult;
        }
        #endregion
    }
}
