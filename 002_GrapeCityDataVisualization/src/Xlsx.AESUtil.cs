/*
 * Maps a one-byte encryption flag to a new symmetric algorithm instance, and copies one stream to
 * another in 4096-byte chunks. The copy transforms nothing itself, so any encryption or decryption
 * must come from the streams passed in.
 */
using System;
using System.IO;

internal class XLSX_AESUtil
{
    public static System.Security.Cryptography.SymmetricAlgorithm GetCryptionAlgorithm(byte encryptionFlag)
    {
        // Each call returns a new instance, and any flag outside 1 to 6, including 0, throws
        // NotSupportedException.
        switch (encryptionFlag)
        {
            case 1: // DES
                return System.Security.Cryptography.DES.Create();
            case 2: // AES
                return System.Security.Cryptography.Aes.Create();
            case 3: // 3DES
                return System.Security.Cryptography.TripleDES.Create();
            case 4: // Rijndael
                return System.Security.Cryptography.Rijndael.Create();
            case 5: // RC2
                return System.Security.Cryptography.RC2.Create();
            case 6: // XOR
                return new XOR128();
            default:
                // unknown
                throw new NotSupportedException($"Not supported encryption code {encryptionFlag}");
        }
    }

    public static void EncryDecryCopy(Stream readStream, System.IO.Stream writeStream)
    {
        const int BufferSize = 4096;

        var bytes = new byte[BufferSize];
        while (true)
        {
            // Stops when Read returns zero at end of stream, and a short read just writes fewer
            // bytes.
            int actuallRead = readStream.Read(bytes, 0, bytes.Length);
            if (actuallRead <= 0)
            {
                break;
            }
            writeStream.Write(bytes, 0, actuallRead);
        }
    }
}
