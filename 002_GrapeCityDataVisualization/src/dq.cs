/*
 * Decodes strings with a 16-byte key read from an assembly manifest resource whose name k
 * produces. The nested Decoder loads the key once in its static constructor, and j forwards each
 * call to that single instance.
 */
using System.IO;
using System.Reflection;

internal sealed class dq
{
    public static string j(string a, int b) => dq.Decoder.Instance.Decode(a, b);

    public static string k()
    {
        // The resource name is built by XORing each character of the literal with 89, from the end
        // to the start.
        char[] chars = "5+6\u0010\u0017".ToCharArray();
        int index = chars.Length;
        while ((index -= 1) >= 0)
            chars[index] = (char)(chars[index] ^ 89);
        return new string(chars);
    }

    private sealed class Decoder
    {
        private static readonly dq.ResourceNameSource resourceName;
        public static readonly dq.Decoder Instance;
        private byte[] key;

        static Decoder()
        {
            dq.Decoder.resourceName = new dq.ResourceNameSource(dq.k);
            dq.Decoder.Instance = new dq.Decoder();
        }

        private Decoder()
        {
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(dq.Decoder.resourceName.Invoke());
            // When the resource is not found the constructor returns early and the key stays null.
            if (manifestResourceStream == null)
                return;
            this.key = new byte[16];
            manifestResourceStream.Read(this.key, 0, this.key.Length);
        }

        public string Decode(string a, int b)
        {
            int length = a.Length;
            char[] charArray = a.ToCharArray();
            // Each character is XORed with key[b & 15] | b; for b = 18 that is key[2] | 18.
            // Applying the same b twice restores the input.
            while ((length -= 1) >= 0)
                charArray[length] = (char)((int)charArray[length] ^ ((int)this.key[b & 15] | b));
            return new string(charArray);
        }
    }

    private delegate string ResourceNameSource();
}
