/*
 * Protobuf contract for one client log record, uploaded through MessageSubmitLog.
 */
using System;
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public enum LogEntryLevels
    {
        /// <summary>
        /// Info is value 0, the default when Level is left unset.
        /// </summary>
        Info,
        Warn,
        Error
    }

    [ProtoContract]
    public class LogEntry
    {
        [ProtoMember(1)]
        public LogEntryLevels Level;
        [ProtoMember(2)]
        public String Message;
        [ProtoMember(3)]
        public String StackTrace;
    }
}
