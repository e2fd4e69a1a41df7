using System.Security;
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
/// <summary>
/// Static helpers for AES byte work and for moving text into and out of SecureString values.
/// </summary>
internal class CryptoHelper
    {
        public CryptoHelper()
        {
           
        }

        public static byte[] EncryptBytes(byte[] data, byte[] key, byte[] iv)
        {
            MemoryStream memoryStream = MemoryStreamFactory.Create();
            Aes aes = AesFactory.Create();
            AesKeySetter.SetKey(aes, key);
            AesIvSetter.SetIV(aes, iv);
            CryptoStream cryptoStream = CryptoStreamFactory.Create(memoryStream, EncryptorFactory.CreateEncryptor(aes), CryptoStreamMode.Write);
            StreamWriter2.Write(cryptoStream, data, 0, data.Length);
            // The encrypted bytes are read from the memory stream only after FlushFinalBlock has run on the
            // crypto stream, so the data written to it is finished before it is read.
            CryptoStreamCloser.FlushFinalBlock(cryptoStream);
            return StreamBytesReader.ToArray(memoryStream);
        }

        private static System.Security.SecureString DecryptToSecureString(byte[] data, byte[] key, byte[] iv)
        { 
            MemoryStream memoryStream = DecryptionStreamFactory.DecryptToStream(data, key, iv);
            SecureString secure = SecureStringAllocator.Create();
            // The decrypted bytes are turned into characters with the encoding from Get, and those
            // characters are then copied into the SecureString.
            char[] decoded = CharEncoder.GetChars(EncodingProvider.Get(), StreamBytesReader.ToArray(memoryStream));
            char[] chars = decoded;
            // Characters are appended one at a time in their original order, so the SecureString
            // holds the decoded text unchanged.
            for (int index = 0; index < chars.Length; index++)
            {
                char current = chars[index];
                SecureStringWriter.AppendChar(secure, current);
            }
            return secure;
        }

            public static byte[] DecryptBytes(byte[] data, byte[] key, byte[] iv)
        {
            byte[] decrypted = null;
            MemoryStream memoryStream = DecryptionStreamFactory.DecryptToStream(data, key, iv);
            decrypted = StreamBytesReader.ToArray(memoryStream);
            return decrypted;
        }


        public static System.IO.MemoryStream DecryptToStream(byte[] data, byte[] key, byte[] iv)
        {
            MemoryStream memoryStream = MemoryStreamFactory.Create();
            Aes aes = AesFactory.Create();
            AesKeySetter.SetKey(aes, key);
            AesIvSetter.SetIV(aes, iv);
            CryptoStream cryptoStream = CryptoStreamFactory.Create(memoryStream, DecryptorFactory.CreateDecryptor(aes), CryptoStreamMode.Write);
            StreamWriter2.Write(cryptoStream, data, 0, data.Length);
            CryptoStreamCloser.FlushFinalBlock(cryptoStream);
            return memoryStream;
        }

        public static string DecryptString(string value, System.Security.SecureString key, Encoding encoding)
        {
            // The protected key is converted to bytes by SecureStringToString before it is passed on together with
            // the value and the encoding.
            return WebServiceDecryptor.DecryptString(value, SecureStringBytes.SecureStringToString(key), encoding);
        }

        public static string SecureStringToString(SecureString value)
        {
            string result;
            // A null input returns an empty string, so callers never get null back.
            if (value == null)
            {
                result = string.Empty;
            }
            else
            {
                string text = string.Empty;
                IntPtr pointer = IntPtr.Zero;
                try
                {
                    pointer = SecureStringPointer.SecureStringToGlobalAllocUnicode(value);
                    text = PointerStringReader.PtrToStringUni(pointer);
                }
                catch
                {
                    // Any failure while reading the protected text yields an empty string instead
                    // of an exception, the same result as a null input.
                    text = "";
                }
                finally
                {
                    // The unmanaged copy of the text is cleared and freed once read.
                    GlobalUnicodeMemoryFreer.Free(pointer);
                }
                result = text;
            }
            return result;
        }

        public static System.Security.SecureString StringToSecureString(string value)
        {
            SecureString secure = SecureStringAllocator.Create();
            char[] chars = StringCharsReader.ToCharArray(value);
            // The loop copies each character of the input, in order, into the new SecureString.
            for (int index = 0; index < chars.Length; index++)
            {
                char current = chars[index];
                SecureStringWriter.AppendChar(secure, current);
            }
            return secure;
        }
        
    }
