/*
 * Loads tables of int, long, float and double constants from an assembly manifest resource the
 * first time any accessor runs, and hands values out by index through a, b, c and d. The nested
 * ConstantTable builds its single instance in a static constructor: it gets the resource name from
 * f through a delegate, opens that resource, passes the stream through dy.ax and reads four
 * length-prefixed sections from it. ReadArray and FillArray read one typed array from a stream
 * that carries a count, a type name and an element code.
 */
using System;
using System.IO;
using System.Reflection;

internal class dp
{
    /// <summary>
    /// Each accessor indexes straight into the shared table, so an index outside the array throws
    /// IndexOutOfRangeException, and a section the resource left empty leaves its array null.
    /// </summary>
    public static int a(int a) => dp.ConstantTable.Instance.Ints[a];

    public static long b(int a) => dp.ConstantTable.Instance.Longs[a];

    public static float c(int a) => dp.ConstantTable.Instance.Floats[a];

    public static double d(int a) => dp.ConstantTable.Instance.Doubles[a];

    /// <summary>
    /// Builds the resource name by XORing each character of the literal with 114, walking from the
    /// last character to the first.
    /// </summary>
    public static string f()
    {
        char[] chars = "".ToCharArray();
        int index = chars.Length;
        while ((index -= 1) >= 0)
            chars[index] = (char)(chars[index] ^ 114);
        return new string(chars);
    }

    private sealed class ConstantTable
    {
        private static readonly dp.ResourceNameSource resourceName;
        public static readonly dp.ConstantTable Instance;
        internal int[] Ints;
        internal long[] Longs;
        internal float[] Floats;
        internal double[] Doubles;

        static ConstantTable()
        {
            // The name source is assigned before Instance is constructed, because the instance
            // constructor invokes it to find the resource.
            dp.ConstantTable.resourceName = new dp.ResourceNameSource(dp.f);
            dp.ConstantTable.Instance = new dp.ConstantTable();
        }

        private ConstantTable()
        {
            // The resource stream is passed through dy.ax, and Load parses whatever stream that
            // call returns.
            Stream a = dy.ax(Assembly.GetExecutingAssembly().GetManifestResourceStream(dp.ConstantTable.resourceName.Invoke()));
            this.Load(a);
        }

        private void Load(Stream a)
        {
            int length;
            BinaryReader reader = new BinaryReader(a);
            // Each section starts with an Int32 count XORed with its own mask; a result of zero or
            // less skips the section and leaves that array null. Elements fill the array from the
            // last index down to 0, so the first stored value lands at the highest index.
            if ((length = reader.ReadInt32() ^ 1001923754) > 0)
            {
                this.Ints = new int[length];
                while ((length -= 1) >= 0)
                    this.Ints[length] = reader.ReadInt32() ^ 784875408;
            }
            if ((length = reader.ReadInt32() ^ 1323764247) > 0)
            {
                this.Longs = new long[length];
                while ((length -= 1) >= 0)
                    this.Longs[length] = reader.ReadInt64() ^ 427202529L;
            }
            if ((length = reader.ReadInt32() ^ 1489822173) > 0)
            {
                this.Floats = new float[length];
                while ((length -= 1) >= 0)
                    this.Floats[length] = reader.ReadSingle();
            }
            if ((length = reader.ReadInt32() ^ 920196337) > 0)
            {
                this.Doubles = new double[length];
                while ((length -= 1) >= 0)
                    this.Doubles[length] = reader.ReadDouble();
            }
        }

        internal static Array ReadArray(Stream a)
        {
            int num;
            string assemblyQualifiedName;
            byte elementType;
            byte[] bytes;
            BinaryReader binaryReader = new BinaryReader(a);
            // The stream holds the masked count, then the element type's assembly-qualified name,
            // then a one-byte element code.
            num = binaryReader.ReadInt32() ^ 484015701;
            assemblyQualifiedName = binaryReader.ReadString();
            elementType = binaryReader.ReadByte();
            // Codes 1 and 2 are read in bulk as byte and char arrays without resolving the type
            // name; any other code creates an array of the named type, and GetType with true
            // throws if that type cannot be found.
            if (elementType == (byte)1)
            {
                bytes = new byte[num];
                binaryReader.Read(bytes, 0, num);
                return bytes;
            }
            if (elementType == (byte)2)
                return binaryReader.ReadChars(num);
            Array instance = Array.CreateInstance(Type.GetType(assemblyQualifiedName, true), num);
            dp.ConstantTable.FillArray(elementType, instance, num, binaryReader);
            return instance;
        }

        private static void FillArray(byte a, Array b, int c, BinaryReader d)
        {
            // Each element is read with the reader call for its code (3 for bool through 13 for
            // decimal) and boxed into the array with SetValue, so the named element type must
            // accept that boxed value. An unknown code throws InvalidOperationException on the
            // first element.
            for (int index = 0; index < c; ++index)
            {
                object obj = null;
                switch (a)
                {
                    case 3:
                        obj = d.ReadBoolean();
                        break;
                    case 4:
                        obj = d.ReadDouble();
                        break;
                    case 5:
                        obj = d.ReadInt16();
                        break;
                    case 6:
                        obj = d.ReadInt32();
                        break;
                    case 7:
                        obj = d.ReadInt64();
                        break;
                    case 8:
                        obj = d.ReadSByte();
                        break;
                    case 9:
                        obj = d.ReadSingle();
                        break;
                    case 10:
                        obj = d.ReadUInt16();
                        break;
                    case 11:
                        obj = d.ReadUInt32();
                        break;
                    case 12:
                        obj = d.ReadUInt64();
                        break;
                    case 13:
                        obj = d.ReadDecimal();
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                b.SetValue(obj, index);
            }
        }
    }

    private delegate string ResourceNameSource();
}
