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
            desp.Key = ResizeBytesArray(bytLocalKey, desp.Key.Length);
            desp.IV = ResizeBytesArray(bytLocalKey, desp.IV.Length);

            FileStream  fs = new FileStream(Outputfname , FileMode.Create , FileAccess.Write );

            ICryptoTransform ict = desp.CreateEncryptor();
            CryptoStream cs = new CryptoStream(fs, ict, CryptoStreamMode.Write);

            cs.Write(bytBuf, 0, bytBuf.Length);
            cs.Close();
            fs.Close();

        }

        public static void DecryptFile(String Inputfname, String Outputfname, String key)
        {
            DESCryptoServiceProvider desp = new DESCryptoServiceProvider();
            byte[] bytLocalKey = Encoding.UTF8.GetBytes(key);
            desp.Key = ResizeBytesArray(bytLocalKey, desp.Key.Length);
            desp.IV = ResizeBytesArray(bytLocalKey, desp.IV.Length);

            FileStream fs0 = new FileStream(Inputfname, FileMode.Open, FileAccess.Read);

            ICryptoTransform ict = desp.CreateDecryptor();
            CryptoStream cs = new CryptoStream(fs0, ict, CryptoStreamMode.Read);

            StreamWriter fs = new StreamWriter(Outputfname, false, Encoding.GetEncoding("UTF-8"));
            StreamReader sr = new StreamReader(cs, Encoding.GetEncoding("UTF-8"));

            fs.Write(sr.ReadToEnd());
            fs.Flush();

            sr.Close();
            fs.Close();
            cs.Close();
            fs0.Close();
        }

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
                    newBytes[j++] ^= (byte)bytes[i];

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
