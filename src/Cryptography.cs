/*
 * Encrypts and decrypts whole files with DES, deriving both the key and the IV from a string.
 * EncryptFile reads the whole input into memory and writes it through an encrypting CryptoStream.
 * DecryptFile streams the cipher file through a decrypting CryptoStream into the output file. A
 * file therefore comes back only with the same string that encrypted it, and ResizeBytesArray fits
 * that string's bytes to the 8 bytes DES uses.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace iDAM
{
    class Cryptography
    {
       public static void EncryptFile(String Inputfname, String Outputfname, String key)
        {
            FileStream fs0 = new FileStream(Inputfname, FileMode.Open, FileAccess.Read);
            Byte[] bytBuf = new Byte[fs0.Length];
            
            fs0.Read(bytBuf, 0, bytBuf.Length);
            fs0.Close();

            DESCryptoServiceProvider desp = new DESCryptoServiceProvider();
            byte[] bytLocalKey = Encoding.UTF8.GetBytes(key);
            // Key and IV are built from the same UTF-8 bytes, and since both are 8 bytes long for
            // DES they receive identical values.
            desp.Key = ResizeBytesArray(bytLocalKey, desp.Key.Length);
            desp.IV = ResizeBytesArray(bytLocalKey, desp.IV.Length);

            FileStream  fs = new FileStream(Outputfname , FileMode.Create , FileAccess.Write );

            ICryptoTransform ict = desp.CreateEncryptor();
            CryptoStream cs = new CryptoStream(fs, ict, CryptoStreamMode.Write);

            cs.Write(bytBuf, 0, bytBuf.Length);
            // Closing the CryptoStream writes the final padded block, so it must happen before fs
            // is closed.
            cs.Close();
            fs.Close();

        }

        public static void DecryptFile(String Inputfname, String Outputfname, String key)
        {
            DESCryptoServiceProvider desp = new DESCryptoServiceProvider();
            byte[] bytLocalKey = Encoding.UTF8.GetBytes(key);
            desp.Key = ResizeBytesArray(bytLocalKey, desp.Key.Length);
            desp.IV = ResizeBytesArray(bytLocalKey, desp.IV.Length);

            ICryptoTransform ict = desp.CreateDecryptor();

            // The plain bytes are written as they are, so a file that is not UTF-8 text comes back
            // unchanged, and every stream is closed when decryption fails.
            using (FileStream fs0 = new FileStream(Inputfname, FileMode.Open, FileAccess.Read))
            using (CryptoStream cs = new CryptoStream(fs0, ict, CryptoStreamMode.Read))
            using (FileStream fs = new FileStream(Outputfname, FileMode.Create, FileAccess.Write))
            {
                // With a different key the final block's padding normally fails to check and
                // CopyTo throws, after part of the output file may already have been written.
                cs.CopyTo(fs);
            }
        }

        /// <summary>
        /// Shorter input is copied and the remaining positions stay zero; longer input is folded by
        /// XOR-ing byte i into position i modulo newSize. With newSize 8 and 10 input bytes,
        /// positions 0 and 1 hold b0^b8 and b1^b9, and positions 2 to 7 hold b2 to b7.
        /// </summary>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            byte[] newBytes = new byte[newSize];

            if (bytes.Length <= newSize)
            {

                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                int j = 0;


                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[j++] ^= bytes[i];

                    if (j >= newBytes.Length)
                    {
                        j = 0;
                    }
                }
            }

            return newBytes;
        }
    }
}
