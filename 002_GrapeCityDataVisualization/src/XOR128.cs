/*
 * A SymmetricAlgorithm that is also its own ICryptoTransform, so the encryptor and the decryptor
 * are the same object. Each output byte is the input byte XORed with a key byte chosen by the IV
 * byte at the same position. Running the transform twice over the same split of input gives back
 * the original bytes. The IV index restarts at zero on every TransformBlock call, so the output
 * depends on how the input is split into calls.
 */
using System;
using System.Security.Cryptography;

internal sealed partial class XOR128 : System.Security.Cryptography.SymmetricAlgorithm, ICryptoTransform
{
    public override System.Security.Cryptography.ICryptoTransform
        CreateEncryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(this.Key, 0);
        iv.CopyTo(this.IV, 0);
        // Returns this instance rather than a new transform.
        return this;
    }

    public override ICryptoTransform
        CreateDecryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(this.Key, 0);
        iv.CopyTo(this.IV, 0);
        return this;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength = IV.Length;
        int ii;
        for (ii = 0; ii < inputCount; ii++)
        {
            // With a 4-byte IV and a 16-byte key, byte 5 uses IV[1]; if IV[1] is 20, Key[4] is
            // used.
            int ivByte = IV[ii % ivLength];
            outputBuffer[ii + outputOffset] =
                (byte)(inputBuffer[ii + inputOffset]
                    ^
                  Key[ivByte % keyLength]
                );
        }
        // Reports every input byte as transformed, and nothing is held back between calls.
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        // The output is exactly inputCount bytes, since nothing is padded.
        var outputBuffer = new byte[inputCount];
        this.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
        return outputBuffer;
    }

    public bool CanReuseTransform => true;

    public bool CanTransformMultipleBlocks => true;

    /// <summary>
    /// Declared as 16-byte blocks, though TransformBlock accepts any count.
    /// </summary>
    public int InputBlockSize => 16;

    public int OutputBlockSize => 16;

    public override void GenerateIV()
    {
        // The IV length in bytes is the block size in bits divided by eight.
        IVValue = RandomNumberGenerator.GetBytes(BlockSizeValue / 8);
    }

    public override void GenerateKey()
    {
        KeyValue = RandomNumberGenerator.GetBytes(KeySizeValue / 8);
    }
}
