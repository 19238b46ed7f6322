/*
 * Supplies numeric constants, arrays and strings from resources embedded in the executing
 * assembly. ConstantPool's static getters index into one shared Tables instance, whose constructor
 * reads a manifest resource, named by an XOR-masked string, holding four length-prefixed arrays of
 * Int32, Int64, Single and Double values. ReadArray rebuilds a typed array from a byte buffer,
 * with a type code choosing how each element is read. StringCipher opens a key resource once and
 * XORs every character of a given string with a mask built from the seed and one key byte.
 */
using System;
using System.Reflection;
using System.IO;

internal class ConstantPool
{
    public static int GetInt32(int index)
    {
        return Tables.Instance.Int32Values[index];
    }

    public static long GetInt64(int index)
    {
        return Tables.Instance.Int64Values[index];
    }

    public static float GetSingle(int index)
    {
        return Tables.Instance.SingleValues[index];
    }

    public static double GetDouble(int index)
    {
        return Tables.Instance.DoubleValues[index];
    }

    public static Array ReadArray(byte[] data)
    {
        using (Stream stream = eb.ax(new MemoryStream(data)))
        {
            return Tables.ReadArray(stream);
        }
    }

    /// <summary>
    /// Rebuilds the resource name by XORing each character with a fixed mask, from the last index
    /// to the first; Tables calls it through a delegate.
    /// </summary>
    public static string GetResourceName()
    {
        char[] chars = "ÖþÇß".ToCharArray();
        int index = chars.Length;
        while (--index >= 0)
        {
            chars[index] = (char)(chars[index] ^ 143);
        }
        return new string(chars);
    }

    private class Tables
    {
        private static readonly ResourceNameProvider resourceName;
        /// <summary>
        /// The static constructor runs on first use, so the resource is read once and every getter
        /// shares it; a getter throws if its index is out of range or if its section's count was
        /// not positive and the array stayed null.
        /// </summary>
        internal static readonly Tables Instance;
        internal int[] Int32Values;
        internal long[] Int64Values;
        internal float[] SingleValues;
        internal double[] DoubleValues;

        static Tables()
        {
            resourceName = new ResourceNameProvider(ConstantPool.GetResourceName);
            Instance = new Tables();
        }

        private Tables()
        {
            Stream stream = eb.ax(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName()));
            Load(stream);
        }

        private void Load(Stream input)
        {
            BinaryReader reader = new BinaryReader(input);

            // Each count is stored XORed with its own mask, and a decoded count of zero or less
            // leaves that array null. Entries fill from the highest index down: with count 3 the
            // first value read lands at index 2 and the last at index 0.
            int count = reader.ReadInt32() ^ 1954150082;
            if (count > 0)
            {
                Int32Values = new int[count];
                while (--count >= 0)
                {
                    Int32Values[count] = reader.ReadInt32() ^ 133116473;
                }
            }

            count = reader.ReadInt32() ^ 952982086;
            if (count > 0)
            {
                Int64Values = new long[count];
                while (--count >= 0)
                {
                    Int64Values[count] = reader.ReadInt64() ^ 1118548448L;
                }
            }

            // Single and double entries are read as stored, with no mask, unlike the two integer
            // sections.
            count = reader.ReadInt32() ^ 890419884;
            if (count > 0)
            {
                SingleValues = new float[count];
                while (--count >= 0)
                {
                    SingleValues[count] = reader.ReadSingle();
                }
            }

            count = reader.ReadInt32() ^ 91377426;
            if (count > 0)
            {
                DoubleValues = new double[count];
                while (--count >= 0)
                {
                    DoubleValues[count] = reader.ReadDouble();
                }
            }
        }

        internal static Array ReadArray(Stream input)
        {
            BinaryReader reader = new BinaryReader(input);
            // The stream holds a masked length, a type name string, then a type code byte; codes 1
            // and 2 return byte and char arrays directly, without resolving the type name.
            int length = reader.ReadInt32() ^ 170840061;
            string typeName = reader.ReadString();
            byte typeCode = reader.ReadByte();

            if (typeCode == 1)
            {
                byte[] bytes = new byte[length];
                reader.Read(bytes, 0, length);
                return bytes;
            }
            if (typeCode == 2)
            {
                return reader.ReadChars(length);
            }

            // With throwOnError true, Type.GetType raises an exception for a name it cannot
            // resolve instead of returning null.
            Array array = Array.CreateInstance(Type.GetType(typeName, true), length);
            FillArray(typeCode, array, length, reader);
            return array;
        }

        private static void FillArray(byte typeCode, Array array, int length, BinaryReader reader)
        {
            // Each element is read as the type code says, boxed, then stored with SetValue, so the
            // array's element type must accept that boxed value or SetValue throws. A code outside
            // 3 to 13 throws InvalidOperationException on the first element; with length zero
            // nothing is read and nothing throws.
            for (int index = 0; index < length; index++)
            {
                object value;
                switch (typeCode)
                {
                    case 3:
                        value = reader.ReadBoolean();
                        break;
                    case 4:
                        value = reader.ReadDouble();
                        break;
                    case 5:
                        value = reader.ReadInt16();
                        break;
                    case 6:
                        value = reader.ReadInt32();
                        break;
                    case 7:
                        value = reader.ReadInt64();
                        break;
                    case 8:
                        value = reader.ReadSByte();
                        break;
                    case 9:
                        value = reader.ReadSingle();
                        break;
                    case 10:
                        value = reader.ReadUInt16();
                        break;
                    case 11:
                        value = reader.ReadUInt32();
                        break;
                    case 12:
                        value = reader.ReadUInt64();
                        break;
                    case 13:
                        value = reader.ReadDecimal();
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                array.SetValue(value, index);
            }
        }
    }

    private delegate string ResourceNameProvider();
}

internal sealed class StringCipher
{
    /// <summary>
    /// The first call runs Decoder's static constructor, which loads the key before any string is
    /// decoded.
    /// </summary>
    public static string Decrypt(string text, int seed)
    {
        return Decoder.Instance.Decode(text, seed);
    }

    public static string GetKeyResourceName()
    {
        // Same scheme as ConstantPool.GetResourceName, with a different mask.
        char[] chars = "ËåßÒ".ToCharArray();
        int index = chars.Length;
        while (--index >= 0)
        {
            chars[index] = (char)(chars[index] ^ 147);
        }
        return new string(chars);
    }

    private sealed class Decoder
    {
        private static readonly KeyResourceNameProvider keyResourceName;
        public static readonly Decoder Instance;
        private byte[] key;

        static Decoder()
        {
            keyResourceName = new KeyResourceNameProvider(StringCipher.GetKeyResourceName);
            Instance = new Decoder();
        }

        private Decoder()
        {
            // Only the first 16 bytes of the key resource are read; if the resource is absent the
            // key stays null.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyResourceName());
            if (stream != null) {
                this.key = new byte[16];
                stream.Read(this.key, 0, this.key.Length);
            }
        }

        public string Decode(string text, int seed)
        {
            // One mask serves the whole string: key[seed & 15] ORed with the full seed. For seed
            // 0x21 with key[1] = 0x40, the mask is 0x61. The masked seed stays in 0..15 even for
            // negative seeds, and since XOR undoes itself, the same call both encodes and decodes.
            int index = text.Length;
            char[] chars = text.ToCharArray();
            while (--index >= 0)
            {
                chars[index] = (char)(chars[index] ^ (this.key[seed & 15] | seed));
            }
            return new string(chars);
        }
    }

    private delegate string KeyResourceNameProvider();
}
