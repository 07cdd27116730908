using System;
using System.IO;
using System.Net.Sockets;
using ProtoBuf.Meta;
namespace fenvibex
{
    // TCP framing of the service messages: a 4-byte little-endian body length, then the protobuf body.
    public static class ProtoBufUtils
    {
        const int HeaderSize = 4;
        // Returns null until a whole frame is buffered; a decoded frame is removed from the front of data.
        public static T ReadTCP<T>(byte[] data, ref int read, TypeModel model) where T : class
        {
            if (read < HeaderSize)
            {
                return null;
            }
            int length = BitConverter.ToInt32(data, 0);
            if (read < HeaderSize + length)
            {
                return null;
            }
            T message = (T)model.Deserialize(new MemoryStream(data, HeaderSize, length), null, typeof(T));
            read -= HeaderSize + length;
            Buffer.BlockCopy(data, HeaderSize + length, data, 0, read);
            return message;
        }
        public static void WriteTCP(NetworkStream stream, NorteNor.Message message, TypeModel model)
        {
            MemoryStream body = new MemoryStream();
            model.Serialize(body, message);
            byte[] frame = new byte[HeaderSize + body.Length];
            BitConverter.GetBytes((int)body.Length).CopyTo(frame, 0);
            body.ToArray().CopyTo(frame, HeaderSize);
            stream.Write(frame, 0, frame.Length);
        }
    }
}
