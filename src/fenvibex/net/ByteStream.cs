/*
 * Encodes and decodes messages in one byte array. Each Serialize overload takes a write flag, so
 * one call sequence both writes a message and reads it back in the same order. Whole integers are
 * four little-endian bytes, byte arrays and strings carry a 7-bit variable-length prefix, and
 * protobuf objects are stored as such byte arrays. Reads never grow or bounds-check the buffer:
 * reading past the end of the array throws. Position is shared by reads and writes, and Reset sets
 * it back to zero.
 */
using System;
using System.IO;
using System.Text;
namespace fenvibex.net
{
    // A growable buffer with a read/write position. Writes past Size never throw: the buffer grows, and
    // callers compare Position with Size afterwards to roll back what did not fit.
    public class ByteStream
    {
        /// <summary>
        /// One protobuf type model shared by every instance, used only by SerializeProto.
        /// </summary>
        static readonly ProtoBuf.Meta.TypeModel _protoModel = new ZalmeVex();
        /// <summary>
        /// Starts at 1200 bytes and only grows through Ensure; Reset never shrinks it.
        /// </summary>
        byte[] _data = new byte[1200];
        public byte[] Data
        {
            get
            {
                return _data;
            }
        }
        public int Position
        {
            get;
            set;
        }
        public int Size
        {
            get;
            set;
        }
        /// <summary>
        /// Ensure makes the array at least size long, so reads anywhere below Size stay in bounds.
        /// </summary>
        public void Reset(int size)
        {
            Position = 0;
            Size = size;
            Ensure(size);
        }
        /// <summary>
        /// The array is cloned, so writes to the copy leave this stream's bytes alone.
        /// </summary>
        public ByteStream Duplicate()
        {
            ByteStream copy = new ByteStream();
            copy._data = (byte[])_data.Clone();
            copy.Position = Position;
            copy.Size = Size;
            return copy;
        }
        /// <summary>
        /// Grows to at least double the current length, so a run of one-byte writes stays cheap:
        /// 1200 bytes needing 1201 become 2400.
        /// </summary>
        void Ensure(int length)
        {
            if (_data.Length < length)
            {
                Array.Resize(ref _data, Math.Max(length, _data.Length * 2));
            }
        }
        public void WriteByte(byte value)
        {
            Ensure(Position + 1);
            _data[Position++] = value;
        }
        public byte ReadByte()
        {
            return _data[Position++];
        }
        public void WriteInt(int value)
        {
            for (int i = 0; i < 4; ++i)
            {
                WriteByte((byte)(value >> (8 * i)));
            }
        }
        /// <summary>
        /// The top byte shifts into bits 24 to 31, so the sign comes back: four 0xFF bytes read as
        /// -1.
        /// </summary>
        public int ReadInt()
        {
            int value = 0;
            for (int i = 0; i < 4; ++i)
            {
                value |= ReadByte() << (8 * i);
            }
            return value;
        }
        /// <summary>
        /// Seven bits per byte, low bits first, with the high bit set on every byte but the last:
        /// 300 is written as 0xAC, then 0x02.
        /// </summary>
        public void WriteUIntVarLenEncoding(uint value)
        {
            while (value >= 0x80)
            {
                WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            WriteByte((byte)value);
        }
        /// <summary>
        /// Reverses WriteUIntVarLenEncoding: 0xAC, 0x02 gives 44 | (2 &lt;&lt; 7) = 300.
        /// </summary>
        public uint ReadUIntVarLenEncoding()
        {
            uint value = 0;
            int shift = 0;
            byte b;
            do
            {
                b = ReadByte();
                value |= (uint)(b & 0x7F) << shift;
                shift += 7;
            }
            while ((b & 0x80) != 0);
            return value;
        }
        public void WriteGuid(Guid value)
        {
            WriteBytes(value.ToByteArray());
        }
        /// <summary>
        /// Guid.ToByteArray always gives 16 bytes, which is why exactly 16 are read back.
        /// </summary>
        public Guid ReadGuid()
        {
            return new Guid(ReadBytes(16));
        }
        void WriteBytes(byte[] bytes)
        {
            Ensure(Position + bytes.Length);
            Buffer.BlockCopy(bytes, 0, _data, Position, bytes.Length);
            Position += bytes.Length;
        }
        byte[] ReadBytes(int count)
        {
            byte[] bytes = new byte[count];
            Buffer.BlockCopy(_data, Position, bytes, 0, count);
            Position += count;
            return bytes;
        }
        /// <summary>
        /// When reading, value is ignored and the decoded byte is returned, so callers can write x
        /// = Serialize(write, x) in both directions.
        /// </summary>
        public byte Serialize(bool write, byte value)
        {
            if (write)
            {
                WriteByte(value);
                return value;
            }
            return ReadByte();
        }
        public int Serialize(bool write, int value)
        {
            if (write)
            {
                WriteInt(value);
                return value;
            }
            return ReadInt();
        }
        /// <summary>
        /// Low half first, then high. The low half is widened as uint so its sign bit cannot fill
        /// the high word: low -1 and high 0 give 4294967295.
        /// </summary>
        public long Serialize(bool write, long value)
        {
            int low = Serialize(write, (int)value);
            int high = Serialize(write, (int)(value >> 32));
            return ((long)high << 32) | (uint)low;
        }
        // Length + 1 first, so that 0 stands for null.
        public byte[] Serialize(bool write, byte[] value)
        {
            if (write)
            {
                WriteUIntVarLenEncoding(value == null ? 0 : (uint)value.Length + 1);
                if (value != null)
                {
                    WriteBytes(value);
                }
                return value;
            }
            uint length = ReadUIntVarLenEncoding();
            // A prefix of 1 reads back an empty array.
            return length == 0 ? null : ReadBytes((int)length - 1);
        }
        /// <summary>
        /// A null string is written as a single 0 prefix byte and is read back as null.
        /// </summary>
        public string Serialize(bool write, string value)
        {
            byte[] bytes = Serialize(write, value == null ? null : Encoding.UTF8.GetBytes(value));
            return write ? value : bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// A null object is written as a null byte array and reads back null; any other object is
        /// protobuf-encoded and then length-prefixed like any byte array.
        /// </summary>
        public T SerializeProto<T>(bool write, T value) where T : class
        {
            if (write)
            {
                MemoryStream ms = new MemoryStream();
                if (value != null)
                {
                    _protoModel.Serialize(ms, value);
                }
                Serialize(true, value == null ? null : ms.ToArray());
                return value;
            }
            byte[] bytes = Serialize(false, (byte[])null);
            return bytes == null ? null : (T)_protoModel.Deserialize(new MemoryStream(bytes), null, typeof(T));
        }
    }
}
