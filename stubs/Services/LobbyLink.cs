// One TCP link of the lobby service stand-in (LobbyService.cs): frames of fenvibex.ProtoBufUtils both ways.
using System;
using System.Net.Sockets;
using fenvibex;
using NorteNor;
using ProtoBuf.Meta;

namespace Services
{
    public class LobbyLink
    {
        readonly TcpClient _client;
        readonly TypeModel _model;
        readonly byte[] _data = new byte[4096];
        int _read;

        public LobbyLink(TcpClient client, TypeModel model, long now)
        {
            _client = client;
            _model = model;
            LastSeen = now;
        }

        public LobbyAccount Account;

        // Clock time (ms) of the last message received.
        public long LastSeen;

        public bool Closed { get; private set; }

        // The next whole message received, or null.
        public Message Read()
        {
            try
            {
                Message message = ProtoBufUtils.ReadTCP<Message>(_data, ref _read, _model);
                if (message != null)
                {
                    return message;
                }
                if (_client.Available > 0)
                {
                    _read += _client.GetStream().Read(_data, _read, _data.Length - _read);
                    return ProtoBufUtils.ReadTCP<Message>(_data, ref _read, _model);
                }
                Closed |= _client.Client.Poll(0, SelectMode.SelectRead) && _client.Available == 0;
            }
            catch (Exception)
            {
                Closed = true;
            }
            return null;
        }

        public void Send(Message message)
        {
            try
            {
                ProtoBufUtils.WriteTCP(_client.GetStream(), message, _model);
            }
            catch (Exception)
            {
                Closed = true;
            }
        }

        public void Close()
        {
            Closed = true;
            _client.Close();
        }
    }
}
