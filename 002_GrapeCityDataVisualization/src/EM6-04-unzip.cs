/*
 * Inflates a Huffman-coded bit stream. Decompress pulls decoded bytes from DeflateInputStream into
 * an 81920-byte buffer and writes them out until a read returns nothing. DeflateInputStream reads
 * each block header through InflaterInputBuffer, which hands out bits least significant first. It
 * then selects a stored, fixed or dynamic decoder and calls InflateBlock until that block yields
 * no more bytes. SlidingWindow keeps recent output for back references.
 */
using System;
using System.IO;

/// <summary>
/// ReadDynamicCodes fills only Length and then passes the array to DeflateTables.AssignCodes.
/// </summary>
internal struct HuffmanCode
{
    public int Code;
    public int Length;
}

internal sealed partial class DeflateDecompressor
{
    public static void Decompress(Stream input, Stream output)
    {
        // Read returns zero only once the stream has finished, so the loop ends after the last
        // block.
        byte[] buffer = new byte[81920];
        DeflateInputStream inflater = new DeflateInputStream(input);
        while (true)
        {
            int read = inflater.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }
            output.Write(buffer, 0, read);
        }
    }

    public sealed partial class DeflateInputStream
    {
        private InflaterInputBuffer _inputBuffer;
        private HuffmanDecoder _decoder;
        private bool _isLastBlock;
        /// <summary>
        /// Bytes still left in the current stored block, set from its header.
        /// </summary>
        private int _storedRemaining;
        /// <summary>
        /// Bit offsets of the current block's header and of its data, both taken from BitPosition
        /// in ReadBlockHeader.
        /// </summary>
        private long _blockStartBits;
        private long _blockDataStartBits;
        private bool _isFinished;
        private int _pendingLength;
        private bool _isStoredBlock;
        private SlidingWindow _window = new SlidingWindow(32769);
        /// <summary>
        /// -1 means no block is open, and Read then reads a new header.
        /// </summary>
        private int _blockType = -1;
        private int _pendingDistance = -1;

        public DeflateInputStream(Stream stream)
        {
            _inputBuffer = new InflaterInputBuffer(stream);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // Returns 0 without touching the input when count is zero or the stream already ended.
            if (count == 0 || _isFinished)
            {
                return 0;
            }

            int total = 0;
            while (total < count)
            {
                // Reads headers until a block is open or ReadBlockHeader reports that the last
                // block has already been read.
                while (_blockType < 0 && !_isFinished)
                {
                    _isFinished = !ReadBlockHeader();
                }
                if (_isFinished)
                {
                    break;
                }

                // InflateBlock fills the rest of the caller's buffer, and a result of zero or less
                // ends the current block.
                int read = InflateBlock(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    // Closing the block makes the next loop pass read a fresh header.
                    _blockType = -1;
                }
            }
            return total;
        }

        private bool ReadBlockHeader()
        {
            // Once the last block's header has been read, no further header is read, and Read
            // marks the stream finished.
            if (_isLastBlock)
            {
                return false;
            }

            _blockStartBits = _inputBuffer.BitPosition;
            // One bit flags the last block and the next three bits give the block type.
            _isLastBlock = _inputBuffer.ReadBits(1) > 0;
            _blockType = _inputBuffer.ReadBits(3);
            // Type 3 is a stored block: skip to the byte boundary, then read a 16-bit length XORed
            // with a fixed constant.
            if (_blockType == 3)
            {
                _inputBuffer.AlignToByte();
                int length = _inputBuffer.ReadBits(16) ^ 27846;
                _storedRemaining = length;
                _decoder = null;
                _isStoredBlock = true;
            }
            else if (_blockType == 1)
            {
                _storedRemaining = 0;
                // Type 1 shares one prebuilt fixed decoder.
                _decoder = DeflateTables.FixedDecoder;
                _isStoredBlock = false;
            }
            else if (_blockType == 6)
            {
                HuffmanCode[] literalCodes;
                HuffmanCode[] distanceCodes;
                ReadDynamicCodes(_inputBuffer, out literalCodes, out distanceCodes);
                _storedRemaining = 0;
                _decoder = DeflateTables.CreateDecoder(literalCodes, distanceCodes);
                _isStoredBlock = false;
            }
            // Recorded after any length field or code tables, so it marks where block data begins.
            _blockDataStartBits = _inputBuffer.BitPosition;
            return true;
        }

        public void SkipToEnd()
        {
            byte[] buffer = new byte[1024];
            // Decodes the rest of the stream in 1024-byte pieces and discards it.
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        private static int DecodeSymbol(InflaterInputBuffer input, HuffmanNode node)
        {
            // Walks the tree one bit at a time, 0 to Zero and 1 to One, until a leaf is reached; a
            // null branch makes node.Symbol throw NullReferenceException.
            while (node != null && !node.IsLeaf)
            {
                node = input.ReadBits(1) > 0 ? node.One : node.Zero;
            }
            return node.Symbol;
        }

        private static int ReadDistance(InflaterInputBuffer input, int symbol)
        {
            int distanceBase;
            int extraBits;
            // Extra bits read after the symbol are added to the table base, so a base of 5 with
            // one extra bit read as 1 gives 6.
            DeflateTables.GetDistanceBase(symbol, out distanceBase, out extraBits);
            if (extraBits > 0)
            {
                return distanceBase + input.ReadBits(extraBits);
            }
            return distanceBase;
        }

        private static int ReadLength(InflaterInputBuffer input, HuffmanNode node)
        {
            int symbol = DecodeSymbol(input, node);
            // The symbol indexes LengthBase and LengthExtraBits directly, so the tree passed in
            // must only yield symbols those tables cover.
            int lengthBase = DeflateTables.LengthBase[symbol];
            int extraBits = DeflateTables.LengthExtraBits[symbol];
            if (extraBits > 0)
            {
                return lengthBase + input.ReadBits(extraBits);
            }
            return lengthBase;
        }

        private void ReadDynamicCodes(InflaterInputBuffer input, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
        {
            // Counts from the header: 257 to 288 literal/length codes, 1 to 32 distance codes and
            // 4 to 19 code-length codes.
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int codeLengthCount = input.ReadBits(4) + 4;
            int[] order = DeflateTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            // Code-length lengths arrive in CodeLengthOrder, and entries that are not sent stay 0.
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengthLengths[order[i]] = input.ReadBits(3);
            }

            HuffmanNode codeLengthTree = DeflateTables.BuildTree(DeflateTables.CreateCodes(codeLengthLengths));
            // Literal and distance lengths are read as one sequence, so a repeat can run from one
            // set into the other.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);

            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }
            DeflateTables.AssignCodes(literalCodes);

            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                // Distance lengths follow the literal lengths in that shared array.
                distanceCodes[i].Length = lengths[i + literalCount];
            }
            DeflateTables.AssignCodes(distanceCodes);
        }

        private static int[] ReadCodeLengths(InflaterInputBuffer input, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(input, tree);
                // Symbols 0 to 15 are lengths themselves.
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    // Symbol 16 copies the previous length 3 to 6 times; for example, two extra
                    // bits read as 2 give 5 copies.
                    int repeat = input.ReadBits(2) + 3;
                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }
                    // Skips the filled entries, minus one for the loop's own increment.
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    // Symbols 17 and 18 skip 3 to 10 and 11 to 138 entries, which stay zero
                    // because a new array starts zeroed.
                    int repeat = input.ReadBits(3) + 3;
                    i += repeat - 1;
                }
                else if (symbol == 18)
                {
                    int repeat = input.ReadBits(7) + 11;
                    i += repeat - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Serves bits least significant first from a 32-bit buffer that is refilled one byte at a
    /// time. Every bit handed out or skipped is counted in BitPosition.
    /// </summary>
    private sealed class InflaterInputBuffer
    {
        private uint _bitBuffer;
        private int _bitsConsumed;
        private int _bitsAvailable;
        private Stream _stream;
        internal long BitPosition;

        internal InflaterInputBuffer(Stream stream)
        {
            _stream = stream;
        }

        internal int ReadBits(int count)
        {
            BitPosition += count;
            // Loads whole bytes above the unread bits until count bits are ready; with 3 unread
            // bits and count 7, one byte is loaded.
            for (int needed = count - (_bitsAvailable - _bitsConsumed); needed > 0; needed -= 8)
            {
                // At end of input ReadByte returns -1, and the checked cast throws
                // OverflowException.
                _bitBuffer |= checked((uint)_stream.ReadByte()) << _bitsAvailable;
                _bitsAvailable += 8;
            }

            // The mask keeps the low count bits; it works for counts up to 31.
            int result = (int)(_bitBuffer >> _bitsConsumed) & ((1 << count) - 1);
            _bitsConsumed += count;
            // When every loaded bit has been used, the buffer is reset to empty.
            if (_bitsAvailable == _bitsConsumed)
            {
                _bitsAvailable = _bitsConsumed = 0;
                _bitBuffer = 0u;
                return result;
            }
            // Shifts out consumed bits once at least eight have been used, so later loads stay
            // within 32 bits.
            if (_bitsConsumed >= 8)
            {
                _bitBuffer >>= _bitsConsumed;
                _bitsAvailable -= _bitsConsumed;
                _bitsConsumed = 0;
            }
            return result;
        }

        internal void AlignToByte()
        {
            // Fewer than eight bits are ever left unread, so the skip covers only the rest of the
            // current byte.
            if (_bitsAvailable != _bitsConsumed)
            {
                BitPosition += _bitsAvailable - _bitsConsumed;
            }
            _bitsAvailable = _bitsConsumed = 0;
            _bitBuffer = 0u;
        }

        internal void ReadBytes(byte[] buffer, int offset, int count)
        {
            int total = 0;
            int read;
            // Reads straight from the stream and ignores buffered bits, so it must follow
            // AlignToByte; at end of stream it stops early and counts only the bytes it got.
            while (total < count && (read = _stream.Read(buffer, offset + total, count - total)) > 0)
            {
                total += read;
            }
            BitPosition += total << 3;
        }
    }

    /// <summary>
    /// Ring buffer of the last Size output bytes, where _position is the next write slot and
    /// TotalWritten counts every byte written.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] _data;
        private int _position;
        internal int Size;
        internal long TotalWritten;

        internal SlidingWindow(int size)
        {
            Size = size;
            _data = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            _data[_position++] = value;
            if (_position >= Size)
            {
                _position = 0;
            }
            TotalWritten++;
        }

        internal void Write(byte[] buffer, int offset, int count)
        {
            TotalWritten += count;
            // A write at least as large as the window keeps only its last Size bytes, starting at
            // slot 0.
            if (count >= Size)
            {
                Array.Copy(buffer, offset + count - Size, _data, 0, Size);
                _position = 0;
                return;
            }
            // With Size 10, position 8 and count 5, two bytes go to slots 8 and 9 and three to
            // slots 0 to 2, leaving position 3.
            if (_position + count > Size)
            {
                int firstPart = Size - _position;
                int secondPart = _position + count - Size;
                Array.Copy(buffer, offset, _data, _position, firstPart);
                Array.Copy(buffer, offset + firstPart, _data, 0, secondPart);
                _position = secondPart;
                return;
            }
            Array.Copy(buffer, offset, _data, _position, count);
            _position += count;
            if (_position == Size)
            {
                _position = 0;
            }
        }

        internal byte[] Copy(int distance, int length)
        {
            byte[] result = new byte[length];
            // The source starts distance bytes back from the next write slot.
            if (_position >= distance)
            {
                Array.Copy(_data, _position - distance, result, 0, length);
            }
            else
            {
                // With Size 10, position 2, distance 5 and length 4, wrapped is 3, so slots 7 to 9
                // are copied and then slot 0.
                int wrapped = distance - _position;
                if (wrapped < length)
                {
                    Array.Copy(_data, Size - wrapped, result, 0, wrapped);
                    Array.Copy(_data, 0, result, wrapped, length - wrapped);
                }
                else
                {
                    Array.Copy(_data, Size - wrapped, result, 0, length);
                }
            }
            return result;
        }
    }
}
