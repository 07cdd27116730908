/*
 * Implements a reliable, sequenced message layer over UDP datagrams between peers identified by
 * Guids. A PeerBase subclass owns the socket and a list of Connection objects. Poll reads a
 * datagram, OnPacketReceived finds the connection by the sender Guid and address, and that
 * connection parses acks, resend requests and messages into its receive window, which the
 * application drains with Recv. Outgoing NetMessages wait in a per-connection queue until
 * PeerBase.Send lets each connection build one packet per send interval. The connection keeps that
 * packet in a send window until it is acknowledged and passes its bytes back to the peer,
 * optionally through a simulated-latency delay queue. Message types map to one-byte ids in
 * registration order, so both ends must register the same types in the same order before any
 * traffic.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using NorteNor;
namespace fenvibex.net
{
    /// <summary>
    /// One reliable channel to one remote peer. It numbers outgoing packets and keeps them until
    /// the remote's cumulative ack covers them, resending those the remote reports missing.
    /// Incoming packets are buffered by sequence until the application takes their messages through
    /// Recv. It also holds the loss and latency simulation settings that both ends share through
    /// internal messages.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Chance in percent, 0 to 100, that RecvPacket drops an incoming packet; set locally or by
        /// the remote's loss message.
        /// </summary>
        long _simulateLoss = 0;
        /// <summary>
        /// Bounds of the simulated extra delay for outgoing buffers; a max of 0 sends without
        /// delay.
        /// </summary>
        long _simulatePingMin = 0;
        long _simulatePingMax = 0;
        /// <summary>
        /// Set only by ResetForReconnect and cleared again by the next Setup.
        /// </summary>
        bool _isReconnecting = false;
        bool _connectionStatus = true;
        public object Token
        {
            get;
            set;
        }
        public ConnectionStatus Status
        {
            get;
            set;
        }
        public DateTime LastRecv
        {
            get;
            private set;
        }
        public long SimulatedPingMin
        {
            get
            {
                return _simulatePingMin;
            }
        }
        public long SimulatedPingMax
        {
            get
            {
                return _simulatePingMax;
            }
        }
        public long SimulatedLossChance
        {
            get
            {
                return _simulateLoss;
            }
        }
        /// <summary>
        /// Timer value at the last packet accepted by RecvPacket; packets dropped by loss
        /// simulation don't refresh it.
        /// </summary>
        public long LastActivity
        {
            get;
            internal set;
        }
        /// <summary>
        /// Smoothed round-trip estimate in timer units, starting at 100 after Setup and moved a
        /// quarter of the way toward each new sample.
        /// </summary>
        public long RoundTripTime
        {
            get;
            internal set;
        }
        public IPEndPoint EndPoint
        {
            get;
            internal set;
        }
        /// <summary>
        /// True only after an endpoint is known and at least one packet with a nonzero sequence has
        /// arrived.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return EndPoint != null && _msgSequenceRemoteMax != 0;
            }
        }
        public bool IsClient
        {
            get;
            internal set;
        }
        /// <summary>
        /// Turns true once no packet has been accepted for longer than the peer's StallTimeout;
        /// with the default 2000 and LastActivity 10000, it becomes true when the timer passes
        /// 12000.
        /// </summary>
        public bool IsStalling
        {
            get
            {
                return LastActivity + _peer.StallTimeout < _peer.GetTime();
            }
        }
        public bool QueueIsEmpty
        {
            get
            {
                return _sendQueue == null || _sendQueue.Count == 0;
            }
        }
        public bool IsReconnecting
        {
            get
            {
                return _isReconnecting;
            }
        }
        public Guid RemotePeerId
        {
            get;
            private set;
        }
        internal Queue<PeerBase.SimulateDelay> DelayQueue
        {
            get
            {
                return _delayQueue;
            }
        }
        /// <summary>
        /// Messages handed to Send, waiting to be packed into the next packet.
        /// </summary>
        Queue<NetMessage> _sendQueue;
        /// <summary>
        /// Packets sent but not yet covered by the remote's ack, keyed by local sequence;
        /// SendPacket stops adding once the count reaches the peer's WindowSize.
        /// </summary>
        SortedDictionary<uint, Packet> _sendWindow;
        /// <summary>
        /// Received packets with a sequence above _msgSequenceRemoteCompleted, kept until they are
        /// delivered and pruned.
        /// </summary>
        SortedDictionary<uint, Packet> _recvWindow;
        /// <summary>
        /// Last sequence given to an outgoing packet; the first packet gets 1.
        /// </summary>
        uint _msgSequenceLocal;
        /// <summary>
        /// Highest sequence seen from the remote; 0 means nothing has been received yet.
        /// </summary>
        uint _msgSequenceRemoteMax;
        /// <summary>
        /// Highest remote sequence up to which every packet has been received and removed from the
        /// receive window; sent as the cumulative ack in each header.
        /// </summary>
        uint _msgSequenceRemoteCompleted;
        /// <summary>
        /// Reused for every outgoing packet and resend, so anything that keeps the bytes must copy
        /// them, as PeerBase.SendBuffer does for delayed sends.
        /// </summary>
        ByteStream _sendStream = new ByteStream();
        /// <summary>
        /// Scratch sets that are cleared and refilled on each use rather than allocated per packet.
        /// </summary>
        HashSet<uint> _missingMessages = new HashSet<uint>();
        HashSet<uint> _completedMessages = new HashSet<uint>();
        Queue<PeerBase.SimulateDelay> _delayQueue = new Queue<PeerBase.SimulateDelay>();
        /// <summary>
        /// Timer value of the last regular packet, used to pace SendPacket to the peer's SendRate.
        /// </summary>
        long _packetSendTime;
        PeerBase _peer;
        public Connection(PeerBase peer, Guid peerId)
        {
            _peer = peer;
            RemotePeerId = peerId;
            Setup();
        }
        /// <summary>
        /// Clears all sequence, window and queue state for a fresh session, which discards queued
        /// and unacknowledged messages. The flag must be set after Setup because Setup clears it.
        /// </summary>
        public void ResetForReconnect()
        {
            Setup();
            _isReconnecting = true;
        }
        /// <summary>
        /// Shared by the constructor and ResetForReconnect. It also drops the simulation settings
        /// and the endpoint, so the next packet received binds the address again.
        /// </summary>
        void Setup()
        {
            _msgSequenceLocal = 0;
            _msgSequenceRemoteMax = 0;
            _msgSequenceRemoteCompleted = 0;
            _simulateLoss = 0;
            _simulatePingMin = 0;
            _simulatePingMax = 0;
            _isReconnecting = false;
            _sendStream = new ByteStream();
            _delayQueue = new Queue<PeerBase.SimulateDelay>();
            _missingMessages = new HashSet<uint>();
            _completedMessages = new HashSet<uint>();
            _recvWindow = new SortedDictionary<uint, Packet>();
            _sendWindow = new SortedDictionary<uint, Packet>();
            _sendQueue = new Queue<NetMessage>(8 * 1024);
            // reset connection
            EndPoint = null;
            LastRecv = DateTime.UtcNow;
            LastActivity = _peer.GetTime();
            RoundTripTime = 100;
        }
        /// <summary>
        /// Validates the bounds, stores them locally and queues an internal message so the remote
        /// applies the same bounds. The message leaves with the next packet, not immediately.
        /// </summary>
        public void SetPingSimulation(long min, long max)
        {
            if (min < 0 || max < 0)
            {
                throw new ArgumentException("min < 0 || max < 0");
            }
            if (min > max)
            {
                throw new ArgumentException("min > max");
            }
            _simulatePingMin = min;
            _simulatePingMax = max;
            Send(new NetMessage_PingSimulation {
                Min = min,
                Max = max
            });
        }
        /// <summary>
        /// Clamps to 0..100 before storing and telling the remote, so 150 becomes 100 and -5
        /// becomes 0.
        /// </summary>
        public void SetLossSimulation(long percent)
        {
            _simulateLoss = Math.Min(Math.Max(percent, 0), 100);
            Send(new NetMessage_LossSimulation {
                Percent = _simulateLoss
            });
        }
        /// <summary>
        /// Only queues the message; nothing is sent until SendPacket runs, normally from
        /// PeerBase.Send.
        /// </summary>
        public void Send(NetMessage msg)
        {
            _sendQueue.Enqueue(msg);
        }
        public bool Recv(out List<NetMessage> messages)
        {
            return Recv(false, out messages);
        }
        /// <summary>
        /// Returns one packet's messages per call, or false with null when nothing is ready. In
        /// order mode, only the packet right after _msgSequenceRemoteCompleted qualifies, and it is
        /// removed at once. Otherwise the lowest-numbered undelivered packet is returned and marked
        /// Done. Delivered packets stay so they aren't reported missing, and are pruned only on a
        /// call that finds nothing to deliver.
        /// </summary>
        public bool Recv(bool inorder, out List<NetMessage> messages)
        {
            Packet packet;
            if (inorder)
            {
                // With completed 4 and window {5, 7}, packet 5 is returned and completed becomes
                // 5; the next call returns false until 6 arrives, even though 7 is present.
                if (_recvWindow.TryGetValue(_msgSequenceRemoteCompleted + 1, out packet))
                {
                    packet.Done = true;
                    messages = packet.Messages;
                    _recvWindow.Remove(_msgSequenceRemoteCompleted + 1);
                    _msgSequenceRemoteCompleted++;
                    LastRecv = DateTime.UtcNow;
                    return true;
                }
            }
            else
            {
                foreach (var entry in _recvWindow.Values)
                {
                    packet = entry;
                    if (packet.Done == false)
                    {
                        messages = packet.Messages;
                        packet.Done = true;
                        LastRecv = DateTime.UtcNow;
                        return true;
                    }
                }
                // Removes the contiguous run of delivered packets so the ack can advance. With
                // completed 4 and window {5, 6, 8}, 5 and 6 are removed and completed becomes 6,
                // while 8 waits behind the gap at 7.
                while (_recvWindow.ContainsKey(_msgSequenceRemoteCompleted + 1))
                {
                    _recvWindow.Remove(_msgSequenceRemoteCompleted + 1);
                    _msgSequenceRemoteCompleted++;
                }
            }
            messages = null;
            return false;
        }
        internal void RecvPacket(long now, ByteStream recvBuffer)
        {
            // GetRandom returns a value in [0, 1), so a 30 percent setting drops the packet when
            // the draw is below 0.3. A dropped packet is ignored entirely, including its acks and
            // resend requests.
            if (SimulatedLossChance > 0 && SimulatedLossChance > _peer.GetRandom() * 100)
            {
                return;
            }
            else
            {
                LastActivity = now;
                RecvMessages(now, recvBuffer);
            }
        }
        void UpdateRTT(long rtt)
        {
            // Exponential moving average weighting the new sample by a quarter: an estimate of 100
            // and a sample of 200 give 75 + 50 = 125.
            RoundTripTime = (long)(RoundTripTime * 0.75 + rtt * 0.25);
        }
        /// <summary>
        /// Parses one datagram after the sender Guid: the remote frame number, the packet sequence,
        /// the cumulative ack, the list of sequences the remote is missing, and then messages until
        /// the buffer ends. Acks, resends and internal messages take effect even when the packet is
        /// a duplicate that won't be stored.
        /// </summary>
        void RecvMessages(long now, ByteStream recvBuffer)
        {
            _peer.MaxServerFrame = Math.Max(_peer.MaxServerFrame, recvBuffer.ReadInt());
            Packet packet = new Packet();
            packet.Sequence = recvBuffer.ReadUIntVarLenEncoding();
            _msgSequenceRemoteMax = Math.Max(_msgSequenceRemoteMax, packet.Sequence);
            // This is the remote's _msgSequenceRemoteCompleted, so every local packet up to it has
            // arrived there.
            var remoteAckedMessages = recvBuffer.ReadUIntVarLenEncoding();
            // find all outgoing packets smaller or equal to remoteAckedMessages
            _completedMessages.Clear();
            // Keys are collected first and removed afterwards because the dictionary can't change
            // while it is enumerated. With ack 7 and window {5, 6, 7, 9}, packets 5, 6 and 7 are
            // removed, and the RTT sample comes from 7's SendTime.
            foreach (var sendPacket in _sendWindow)
            {
                if (sendPacket.Key <= remoteAckedMessages)
                {
                    if (sendPacket.Key == remoteAckedMessages)
                    {
                        UpdateRTT(now - sendPacket.Value.SendTime);
                    }
                    // to be removed
                    _completedMessages.Add(sendPacket.Key);
                }
            }
            foreach (var ack in _completedMessages)
            {
                _sendWindow.Remove(ack);
            }
            // The position check stops a short list from reading past the datagram. Reported
            // sequences that are no longer in the send window were already acked and are skipped.
            int missingCount = (int)recvBuffer.ReadUIntVarLenEncoding();
            uint msg;
            for (uint i = 0; i < missingCount && recvBuffer.Position < recvBuffer.Size; ++i)
            {
                msg = recvBuffer.ReadUIntVarLenEncoding();
                if (_sendWindow.ContainsKey(msg))
                {
                    // Each resend goes out immediately through the shared send stream, before the
                    // rest of this packet is read.
                    Resend(_sendWindow[msg]);
                }
            }
            // read all messages
            NetMessage netMsg;
            // NetMessage.Read returns null only at the end of the buffer and throws on an unknown
            // id; in that case the state already changed by this packet stays in place.
            while (recvBuffer.Position < recvBuffer.Size)
            {
                if ((netMsg = NetMessage.Read(recvBuffer)) != null)
                {
                    // Internal messages are applied here and never reach the application through
                    // Recv.
                    if (netMsg is NetMessage_Internal)
                    {
                        InternalMessage(netMsg);
                    }
                    else
                    {
                        packet.Messages.Add(netMsg);
                    }
                }
                else
                {
                    break;
                }
            }
            // add to recv window
			if (_recvWindow.ContainsKey(packet.Sequence) == false && packet.Sequence > _msgSequenceRemoteCompleted) {
				_recvWindow.Add (packet.Sequence, packet);
			}
        }
        /// <summary>
        /// Applies simulation settings sent by the remote. Loss values are clamped to 0..100. Ping
        /// bounds are ignored unless 0 &lt;= Min &lt;= Max &lt;= int.MaxValue, which keeps them
        /// within the int range that PeerBase.GetRandom casts them to.
        /// </summary>
        void InternalMessage(NetMessage msg)
        {
            NetMessage_LossSimulation lossMsg = msg as NetMessage_LossSimulation;
            NetMessage_PingSimulation pingMsg = msg as NetMessage_PingSimulation;
            if (lossMsg != null)
            {
                _simulateLoss = Math.Min(Math.Max(lossMsg.Percent, 0), 100);
            }
            if (pingMsg != null)
            {
                if (pingMsg.Min >= 0 && pingMsg.Min <= pingMsg.Max && pingMsg.Max <= int.MaxValue)
                {
                    _simulatePingMin = pingMsg.Min;
                    _simulatePingMax = pingMsg.Max;
                }
            }
        }
        /// <summary>
        /// Lists every sequence between the completed one and the highest seen that isn't in the
        /// receive window: completed 3, max 7 and window {5, 7} give {4, 6}. Delivered but unpruned
        /// packets are still in the window, so they aren't requested again.
        /// </summary>
        void CalculateMissingMessages()
        {
            _missingMessages.Clear();
            for (uint i = _msgSequenceRemoteCompleted + 1; i <= _msgSequenceRemoteMax; ++i)
            {
                if (_recvWindow.ContainsKey(i) == false)
                {
                    _missingMessages.Add(i);
                }
            }
        }
        /// <summary>
        /// Header layout that RecvMessages reads back after the sender Guid. On a client, the
        /// remote's Guid comes before the local one. Then follow the local frame from
        /// LocalFrameGetter, the packet sequence and the cumulative ack, the last two in
        /// variable-length encoding.
        /// </summary>
        internal void WritePacketHeader(Packet p) {
            if (IsClient) {
                _sendStream.WriteGuid (RemotePeerId);
            }
            _sendStream.WriteGuid (_peer.Id);
			_sendStream.WriteInt (_peer.LocalFrameGetter ());
            _sendStream.WriteUIntVarLenEncoding (p.Sequence);
            _sendStream.WriteUIntVarLenEncoding (_msgSequenceRemoteCompleted);
        }
        /// <summary>
        /// Rebuilds the packet under its original sequence, with a fresh ack, an empty missing list
        /// and the same messages. It then restarts the send time, so a later ack measures RTT from
        /// the resend. It throws if the messages no longer fit, and the packet stays in the send
        /// window until acknowledged.
        /// </summary>
        internal void Resend(Packet p)
        {
            _sendStream.Reset(1200);
            WritePacketHeader (p);
            _sendStream.WriteUIntVarLenEncoding(0);
            foreach (var msg in p.Messages)
            {
                if (!NetMessage.Pack(_sendStream, msg))
                {
                    throw new Exception("THIS SHOULD NEVER HAPPEN");
                }
            }
            p.Done = false;
            p.SendTime = _peer.GetTime();
            SendBuffer();
        }
        /// <summary>
        /// Builds and sends at most one new packet. It is skipped when no endpoint is known, when
        /// less than SendRate has passed since the last one unless forced, or when the send window
        /// holds WindowSize packets. A packet goes out even with no messages, still carrying the
        /// ack and the missing list.
        /// </summary>
        internal void SendPacket(long now, bool force)
        {
            if (EndPoint == null)
            {
                return;
            }
            if (force == false)
            {
                if (_packetSendTime + _peer.SendRate > now)
                {
                    return;
                }
            }
            if (_sendWindow.Count == _peer.WindowSize)
            {
                return;
            }
            CalculateMissingMessages();
            Packet p = new Packet();
            p.Sequence = ++_msgSequenceLocal;
            _sendStream.Reset(1200);
            WritePacketHeader(p);
            // no more entries than surely fit (5 bytes each at most), so that the count is what is written
            int missingCount = Math.Min(_missingMessages.Count, (_sendStream.Size - _sendStream.Position) / 5 - 1);
            _sendStream.WriteUIntVarLenEncoding((uint)missingCount);
            int beforeMissingPosition;
            foreach (var missingMessage in _missingMessages)
            {
                // The post-decrement lets exactly missingCount entries through before stopping.
                if (missingCount-- == 0)
                {
                    break;
                }
                beforeMissingPosition = _sendStream.Position;
                _sendStream.WriteUIntVarLenEncoding(missingMessage);
                if (_sendStream.Position > _sendStream.Size)
                {
                    _sendStream.Position = beforeMissingPosition;
                    break;
                }
            }
            // Messages are packed in queue order until one doesn't fit. That message stays at the
            // head for the next packet, so order is kept across packets.
            while (_sendQueue.Count > 0)
            {
                if (NetMessage.Pack(_sendStream, _sendQueue.Peek()))
                {
                    p.Messages.Add(_sendQueue.Dequeue());
                }
                else
                {
                    break;
                }
            }
            // Kept until acked so it can be resent; the window can grow by one packet per send
            // interval.
            _sendWindow.Add(p.Sequence, p);
            _packetSendTime = now;
            p.SendTime = _peer.GetTime();
            SendBuffer();
        }
        void SendBuffer()
        {
            _peer.SendBuffer(this, _sendStream);
        }
    }
    public enum ConnectionStatus
    {
        Open,
        Connected,
        Disconnected
    }
    /// <summary>
    /// Base of every message. Subclasses read and write their fields through a single OnSerialize
    /// that serves both directions, and the static tables map each registered type to a one-byte id
    /// sent before its fields.
    /// </summary>
    public abstract class NetMessage
    {
        static Dictionary<Type, byte> _type2Id = new Dictionary<Type, byte>();
        static Dictionary<byte, Type> _id2Type = new Dictionary<byte, Type>();
        public abstract void OnSerialize(ByteStream s, bool write);
        public static bool IsRegistered(Type type)
        {
            return _type2Id.ContainsKey(type);
        }
        /// <summary>
        /// Ids follow registration order starting at 0, so both ends must register the same types
        /// in the same order. Registering a type twice throws from Dictionary.Add, and a 257th type
        /// wraps to id 0 and throws as well.
        /// </summary>
        public static void Register(Type type)
        {
            byte id = (byte)_type2Id.Count;
            _type2Id.Add(type, id);
            _id2Type.Add(id, type);
        }
        /// <summary>
        /// NetMessage_Null gets id 0. NetMessage_ConnectionStatus isn't in this list, so it must be
        /// registered separately before it is packed or read.
        /// </summary>
        public static void RegisterDefaultTypes()
        {
            Register(typeof(NetMessage_Null));
            Register(typeof(NetMessage_PingSimulation));
            Register(typeof(NetMessage_LossSimulation));
            Register(typeof(NetMessage_Hello));
            Register(typeof(NetMessage_Joined));
            Register(typeof(NetMessage_Error));
            Register(typeof(NetMessage_FrameDump));
            Register(typeof(NetMessage_FrameHash));
            Register(typeof(NetMessage_FrameAdjust));
            Register(typeof(NetMessage_PlayerConnected));
            Register(typeof(NetMessage_PlayerConnectionStatus));
            Register(typeof(NetMessage_LoadingProgress));
            Register(typeof(NetMessage_Disconnect));
            Register(typeof(NetMessage_Reconnected));
            Register(typeof(NetMessage_Bytes));
            Register(typeof(NetMessage_TkdInput));
        }

        /// <summary>
        /// Writes the type id and the fields, then checks whether the write ran past Size. If it
        /// did, the position is restored and false is returned, so the caller can leave the message
        /// for a later packet. A type that was never registered throws KeyNotFoundException.
        /// </summary>
        public static bool Pack(ByteStream s, NetMessage msg)
        {
            int beforemsg = s.Position;
            s.WriteByte(_type2Id[msg.GetType()]);
            msg.OnSerialize(s, true);
            if (s.Position > s.Size)
            {
                s.Position = beforemsg;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns null only when the stream is exhausted. A known id is instantiated through its
        /// parameterless constructor and filled by OnSerialize in read mode.
        /// </summary>
        public static NetMessage Read(ByteStream s)
        {
            if (s.Position >= s.Size)
            {
                return null;
            }
            byte id = s.ReadByte();
            if (_id2Type.ContainsKey(id))
            {
                NetMessage msg = (NetMessage)Activator.CreateInstance(_id2Type[id]);
                msg.OnSerialize(s, false);
                return msg;
            }
            throw new InvalidOperationException(string.Format("Unknown message ID: {0}", id));
        }
        /// <summary>
        /// Returns the same instance, so SendAll queues one shared object on every connection, and
        /// changing a message after sending it changes it for all of them.
        /// </summary>
        public NetMessage Clone()
        {
            return this;
        }
    }

    class NetMessage_Null : NetMessage
    {
        public override void OnSerialize(ByteStream buffer, bool write)
        {
        }
    }
    public class NetMessage_Error : NetMessage
    {
        public enum Codes
        {
            Unknown = 0,
        }
        public Codes Code;
        public string Message;

        public override void OnSerialize(ByteStream buffer, bool write)
        {
            Code = (Codes)buffer.Serialize(write, (byte)Code);
            Message = buffer.Serialize(write, Message);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Code={0}, Message={1}", Code, Message);
        }
    }
    public class NetMessage_FrameDump : NetMessage
    {
        public int FrameNumber;
        public override void OnSerialize(ByteStream s, bool write)
        {
            FrameNumber = s.Serialize(write, FrameNumber);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": FrameNumber={0}", FrameNumber);
        }
    }
    public class NetMessage_FrameAdjust : NetMessage
    {
        public int Frames;
        public int ServerFrame;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Frames = s.Serialize(write, Frames);
            ServerFrame = s.Serialize(write, ServerFrame);
        }
        public override string ToString()
        {
            // The format "+#;-#;0" prints a sign on nonzero values: 3 as +3, -2 as -2 and 0 as 0.
            return base.ToString() + string.Format(": Frames={0}, ServerFrame={1}", Frames.ToString("+#;-#;0"), 
            ServerFrame);
        }
    }
    public class NetMessage_FrameHash : NetMessage
    {
        public int FrameNumber;
        public byte[] Hash;
        public override void OnSerialize(ByteStream s, bool write)
        {
            FrameNumber = s.Serialize(write, FrameNumber);
            Hash = s.Serialize(write, Hash);
        }
        public override string ToString()
        {
            // Prints only the hash length, not its bytes.
            return base.ToString() + string.Format(": FrameNumber={0}, Hash={1}", FrameNumber, Hash.Length);
        }
    }
    public class NetMessage_Disconnect : NetMessage
    {
        public string Message = "";

        public override void OnSerialize(ByteStream s, bool write)
        {
            Message = s.Serialize(write, Message);
        }

        public override string ToString()
        {
            return base.ToString() + string.Format(": Message={0}", Message);
        }
    }
    /// <summary>
    /// Marker base: RecvMessages applies messages of this kind through InternalMessage instead of
    /// handing them to the application.
    /// </summary>
    abstract class NetMessage_Internal : NetMessage
    {
        protected NetMessage_Internal()
        {
        }
    }
    public class NetMessage_Joined : NetMessage
    {
        public int LocalPlayerNumber;
        public int ServerFrameNumber;
        public override void OnSerialize(ByteStream s, bool write)
        {
            LocalPlayerNumber = s.Serialize(write, LocalPlayerNumber);
			ServerFrameNumber = s.Serialize(write, ServerFrameNumber);
        }
        public override string ToString()
        {
			return base.ToString() + string.Format(": LocalPlayerNumber={0}, ServerFrameNumber={1}", LocalPlayerNumber, 
			ServerFrameNumber);
        }
    }
    public class NetMessage_Hello : NetMessage
    {
        public override void OnSerialize(ByteStream s, bool write)
        {
        }
    }
	public class NetMessage_LoadingProgress : NetMessage
	{
		public int Progress;
		public override void OnSerialize(ByteStream s, bool write)
		{
			Progress = s.Serialize(write, Progress);
		}
		public override string ToString()
		{
			return base.ToString() + string.Format(": Progress={0}", Progress);
		}
	}
    public class NetMessage_ConnectionStatus : NetMessage
    {
        public byte[] Stalling;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Stalling = s.Serialize(write, Stalling);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Players={0}", Stalling.Length);
        }
    }
    class NetMessage_LossSimulation : NetMessage_Internal
    {
        public long Percent;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Percent = s.Serialize(write, Percent);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Percent={0}", Percent);
        }
    }
    public class NetMessage_PlayerConnectionStatus : NetMessage
    {
        public byte Online;
        /// <summary>
        /// Tests bit number player of the byte mask, so players 0 to 7 fit. With Online 5 (binary
        /// 101), players 0 and 2 are online and player 1 is not.
        /// </summary>
        public bool IsOnline(int player)
        {
            return (Online & (1 << player)) == (1 << player);
        }
        public override void OnSerialize(ByteStream s, bool write)
        {
            Online = s.Serialize(write, Online);
        }
    }
    class NetMessage_PingSimulation : NetMessage_Internal
    {
        public long Min;
        public long Max;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Min = s.Serialize(write, Min);
            Max = s.Serialize(write, Max);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Min={0}, Max={1}", Min, Max);
        }
    }
    public class NetMessage_Bytes : NetMessage
    {
        public byte[] Bytes;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Bytes = s.Serialize(write, Bytes);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Bytes={0}", Bytes.Length);
        }
    }

    public class NetMessage_PlayerConnected : NetMessage
    {
        public LobbyPlayer Player;
        public override void OnSerialize(ByteStream s, bool write)
        {
            Player = s.SerializeProto(write, Player);
        }
        public override string ToString()
        {
            return base.ToString() + string.Format(": Player={0}", Player);
        }
    }
    public class NetMessage_Reconnected : NetMessage
    {
        public override void OnSerialize(ByteStream s, bool write)
        {
        }
    }
    public class NetMessage_TkdInput : NetMessage
    {
        public int Frame;
        public byte Action;

        public byte Keys;

        public override void OnSerialize(ByteStream s, bool write)
        {
            // The wire order is Frame, Keys, Action, not the declaration order; both ends go
            // through this method, so the order matters only if it changes.
            Frame = s.Serialize(write, Frame);
            Keys = s.Serialize(write, Keys);
            Action = s.Serialize(write, Action);
        }
    }
    /// <summary>
    /// One numbered datagram's worth of messages, used on both sides. The sender keeps SendTime for
    /// the RTT sample, and the receiver uses Done to mark messages already handed to Recv.
    /// </summary>
    public class Packet
    {
        public bool Done;
        public uint Sequence;
        public long SendTime;
        public int ServerFrame;
        public List<NetMessage> Messages = new List<NetMessage>();
    }
    /// <summary>
    /// Shared peer logic independent of the transport: it owns the connections, the timer, send
    /// pacing, the latency simulation queue and the bandwidth counters. The subclass supplies
    /// SendBufferOnSocket and calls OnPacketReceived and the bandwidth methods.
    /// </summary>
    public abstract class PeerBase
    {
        /// <summary>
        /// Defaults in timer units: at most one regular packet per 50, up to 2048 unacknowledged
        /// packets per connection, and 2000 without accepted packets before a connection counts as
        /// stalling.
        /// </summary>
        int _sendRate = 50;
        int _windowSize = 2048;
		int _stallTimeout = 2000;
		bool _sendEmpty = true;
		Guid _peerId;
		Stopwatch _bwTimer;
		double _bwIn;
		long _bwInAcc;
		double _bwOut;
		long _bwOutAcc;
		Random _random;
		Func<long> _timer;
		List<Connection> _connections;
		public Guid Id
        {
            get
            {
                return _peerId;
            }
        }
        public IEnumerable<Connection> Connections
        {
            get
            {
                return _connections;
            }
        }
        public int ConnectionsCount
        {
            get
            {
                return _connections.Count;
            }
        }
        public int SendRate
        {
            get
            {
                return _sendRate;
            }
            set
            {
                _sendRate = value;
            }
        }
        public int WindowSize
        {
            get
            {
                return _windowSize;
            }
            set
            {
                _windowSize = value;
            }
        }
        public int StallTimeout
        {
            get
            {
                return _stallTimeout;
            }
            set
            {
                _stallTimeout = value;
            }
        }
        public bool SendEmpty
        {
            get
            {
                return _sendEmpty;
            }
            set
            {
                _sendEmpty = value;
            }
        }
        /// <summary>
        /// Highest frame number read from any accepted packet header; it starts at 300 and is never
        /// lowered.
        /// </summary>
        public int MaxServerFrame
        {
			get;
			internal set;
        }
        public double BytesPerSecondOut
        {
            get
            {
                return _bwOut;
            }
        }
        public double BytesPerSecondIn
        {
            get
            {
                return _bwIn;
            }
        }

        /// <summary>
        /// Value written into every outgoing header; it stays 0 until the caller assigns a getter.
        /// </summary>
        public Func<int> LocalFrameGetter = () => 0;

        /// <summary>
        /// The timer function supplies every time used for pacing, RTT, delay simulation and stall
        /// checks.
        /// </summary>
        public PeerBase(Func<long> timer)
        {
            _timer = timer;
            _random = new Random();
            _connections = new List<Connection>();
            MaxServerFrame = 300;
        }

        protected abstract void SendBufferOnSocket(Connection connection, ByteStream sendBuffer);

        /// <summary>
        /// Only records the Guid and the given connections; the subclass opens the transport.
        /// </summary>
        public virtual void Bind(Guid peerId, IPEndPoint endpoint, params Connection[] remotes)
        {
            _peerId = peerId;
            _connections.AddRange(remotes);
        }
        /// <summary>
        /// The new connection has no endpoint until a packet from that Guid arrives or Connect
        /// supplies one.
        /// </summary>
        public void AddRemote(Guid peerId)
        {
            _connections.Add(new Connection(this, peerId));
        }
        /// <summary>
        /// The connection must already exist through Bind or AddRemote, and the endpoint is stored
        /// only if none is set yet. Marking it as a client makes its headers start with the remote
        /// Guid.
        /// </summary>
        public Connection Connect(Guid peerId, IPEndPoint endpoint)
        {
            Connection c = GetConnection(peerId, endpoint);
            c.IsClient = true;
            return c;
        }
        /// <summary>
        /// Meant to run once per tick. It first releases delayed buffers whose simulated delay has
        /// passed, then lets each connection send its next packet if its interval has elapsed.
        /// </summary>
        public void Send()
        {
            long now = GetTime();
            foreach (var connection in _connections)
            {
                while (connection.EndPoint != null && connection.DelayQueue.Count > 0)
                {
                    var front = connection.DelayQueue.Peek();
                    // A fresh delay is drawn on every check, so with bounds 50 and 150, a buffer
                    // queued at 1000 leaves once now exceeds 1000 plus that call's draw. Only the
                    // front is checked, so buffers leave in order.
                    long targetDelay = GetRandom(connection.SimulatedPingMin, connection.SimulatedPingMax);
                    if (front.OriginalTime + targetDelay < now)
                    {
                        SendBufferOnSocket(connection, connection.DelayQueue.Dequeue().Buffer);
                    }
                    else
                    {
                        break;
                    }
                }
                connection.SendPacket(now, false);
            }
        }
        public void SendAll(NetMessage msg)
        {
            SendAll(msg, null);
        }
        /// <summary>
        /// Queues the message on every connection except the one given; sending happens on later
        /// Send calls.
        /// </summary>
        public void SendAll(NetMessage msg, Connection except)
        {
            foreach (var c in _connections)
            {
                if (ReferenceEquals(c, except))
                {
                    continue;
                }
                c.Send(msg.Clone());
            }
        }
        public long GetTime()
        {
            return _timer();
        }
        public void DisconnectAll()
        {
            SendAll(new NetMessage_Disconnect());
        }
        /// <summary>
        /// Queues a disconnect for every connection, then forces up to five packets each to drain
        /// the queues. Packets blocked by a full send window or a missing endpoint stay unsent, and
        /// nothing waits for acks.
        /// </summary>
        public virtual void Close()
        {
            DisconnectAll();
            foreach (var c in _connections)
            {
                for (int i = 0; i < 5; ++i)
                {
                    if (!c.QueueIsEmpty)
                    {
                        c.SendPacket(GetTime(), true);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the sender Guid and, if a known connection with a matching address is found, hands
        /// it the rest of the datagram. Otherwise it returns null and the datagram is ignored.
        /// </summary>
        public Connection OnPacketReceived(ByteStream stream, IPEndPoint remote)
        {
            Guid sender = stream.ReadGuid();
            Connection connection = GetConnection(sender, remote);
            if (connection != null)
            {
                connection.RecvPacket(GetTime(), stream);
            }
            else
            {
            }
            return connection;
        }
        internal double GetRandom()
        {
            return _random.NextDouble();
        }
        /// <summary>
        /// Random.Next excludes max, so bounds 50 and 150 give 50 to 149, and equal bounds give
        /// that value.
        /// </summary>
        internal long GetRandom(long min, long max)
        {
            return _random.Next((int)min, (int)max);
        }
        /// <summary>
        /// Linear search by Guid; the first match decides the result even if its address check
        /// fails.
        /// </summary>
        internal Connection GetConnection(Guid peerId, IPEndPoint endpoint)
        {
            for (int i = 0; i < _connections.Count; ++i)
            {
                if (_connections[i].RemotePeerId == peerId)
                {
                    return ValidateEndPoint(_connections[i], endpoint);
                }
            }
            return null;
        }
        /// <summary>
        /// The first packet fixes the endpoint, and later packets must come from the same IP
        /// address. The port isn't compared, and the stored endpoint keeps its original port. After
        /// a socket error clears the endpoint, the next packet sets it again.
        /// </summary>
        Connection ValidateEndPoint(Connection connection, IPEndPoint endpoint)
        {
            if (connection.EndPoint == null)
            {
                connection.EndPoint = endpoint;
            }
            else
            {
                if (connection.EndPoint.Address.Equals(endpoint.Address) == false)
                {
                    return null;
                }
            }
            return connection;
        }
        /// <summary>
        /// With latency simulation on, the bytes are copied because the connection's send stream is
        /// reused for the next packet. The copy waits in the delay queue until PeerBase.Send
        /// releases it.
        /// </summary>
        internal void SendBuffer(Connection connection, ByteStream sendBuffer)
        {
            if (connection.SimulatedPingMax > 0)
            {
                connection.DelayQueue.Enqueue(new SimulateDelay {
                    Buffer = sendBuffer.Duplicate(),
                    OriginalTime = GetTime()
                });
            }
            else
            {
                SendBufferOnSocket(connection, sendBuffer);
            }
        }
        internal struct SimulateDelay
        {
            public ByteStream Buffer;
            public long OriginalTime;
        }
        protected void AddBandwidthIn(long bytes)
        {
            if (_bwTimer == null)
            {
                _bwTimer = Stopwatch.StartNew();
            }
            _bwInAcc += bytes;
            BandwidthReset();
        }
        protected void AddBandwidthOut(long bytes)
        {
            if (_bwTimer == null)
            {
                _bwTimer = Stopwatch.StartNew();
            }
            _bwOutAcc += bytes;
            BandwidthReset();
        }
        /// <summary>
        /// Rates are recomputed only when bytes are added and more than two seconds have passed, so
        /// they keep their last value while no traffic flows. For example, 5000 bytes over 2.5
        /// seconds gives 2000 bytes per second.
        /// </summary>
        void BandwidthReset()
        {
            if (_bwTimer.Elapsed.TotalSeconds > 2)
            {
                double seconds = _bwTimer.Elapsed.TotalSeconds;
                _bwIn = _bwInAcc / seconds;
                _bwInAcc = 0;
                _bwOut = _bwOutAcc / seconds;
                _bwOutAcc = 0;
                _bwTimer.Reset();
                _bwTimer.Start();
            }
        }
    }
    /// <summary>
    /// UDP transport: a non-blocking datagram socket bound to one local endpoint, which the caller
    /// polls for incoming packets.
    /// </summary>
    public class PeerSocket : PeerBase
    {
        Socket _socket;
        ByteStream _recvBuffer;
        public bool SetConnectionResetFlag;
        public IPEndPoint EndPoint
        {
            get
            {
                return (IPEndPoint)_socket.LocalEndPoint;
            }
        }
        public PeerSocket(Func<long> timer) : base(timer)
        {
            SetConnectionResetFlag = true;
        }
        /// <summary>
        /// The receive buffer and socket are created here, so Bind must run before Poll or any
        /// send.
        /// </summary>
        public override void Bind(Guid peerId, IPEndPoint endpoint, params Connection[] remotes)
        {
            base.Bind(peerId, endpoint, remotes);
            _recvBuffer = new ByteStream();
            _socket = new Socket(endpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            _socket.Blocking = false;

            // The control code is applied only when SetConnectionResetFlag is true, which the
            // constructor sets by default.
            if (SetConnectionResetFlag)
            {
                _socket.IOControl((IOControlCode)0x9800000C, new byte[] { Convert.ToByte(false) }, null);
            }

            _socket.Bind(endpoint);
        }
        public override void Close()
        {
            base.Close();
            try
            {
                _socket.Close();
                _socket = null;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sends the bytes up to Position. On a socket error the endpoint is cleared, so SendPacket
        /// skips the connection until a new packet from the remote sets it again.
        /// </summary>
        protected override void SendBufferOnSocket(Connection connection, ByteStream sendBuffer)
        {
            try
            {
                _socket.SendTo(sendBuffer.Data, 0, sendBuffer.Position, SocketFlags.None, connection.EndPoint);
                AddBandwidthOut(sendBuffer.Position);
            }
            catch (SocketException)
            {
                // no connection
                connection.EndPoint = null;
            }
        }
        /// <summary>
        /// Waits up to timeout microseconds, as Socket.Poll takes it, and processes at most one
        /// datagram. Returns true with the matched connection, which is null when the sender is
        /// unknown or its address doesn't match. Returns false when nothing arrived, the datagram
        /// was too short, or reading failed.
        /// </summary>
        public bool Poll(int timeout, out Connection connection)
        {
            long now = GetTime();
            if (_socket.Poll(timeout, SelectMode.SelectRead) == true)
            {
                _recvBuffer.Reset(1200);
                try
                {
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    int recv = _socket.ReceiveFrom(_recvBuffer.Data, 0, _recvBuffer.Data.Length, SocketFlags.None, 
                    ref remote);
                    AddBandwidthIn(recv);
                    // 16 bytes is the size of the sender Guid that OnPacketReceived reads first.
                    if (recv >= 16)
                    {
                        _recvBuffer.Size = recv;
                        _recvBuffer.Position = 0;
                        connection = OnPacketReceived(_recvBuffer, (IPEndPoint)remote);
                        return true;
                    }
                }
                catch (Exception)
                {
                    // a socket error, or a datagram whose messages can't be read: it is dropped
                }
            }
            connection = null;
            return false;
        }
    }
}
