// Stand-in for the VMS plug-in SDK (VideoOS.Platform): events and the messages that carry them.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform.Data
{
    public class EventGroup
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
    }

    public class EventType
    {
        public Guid ID { get; set; }
        public string Message { get; set; }
        public Guid GroupID { get; set; }
        public List<Guid> SourceKinds { get; set; }
        public Guid DefaultSourceKind { get; set; }
    }

    public class EventSource
    {
        public FQID FQID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class EventHeader
    {
        public Guid ID { get; set; }
        public string Class { get; set; }
        public DateTime Timestamp { get; set; }
        public string Message { get; set; }
        public Guid MessageId { get; set; }
        public string Name { get; set; }
        public int Priority { get; set; }
        public EventSource Source { get; set; }
    }

    public class EventData
    {
        public EventHeader EventHeader { get; set; }
    }
}

namespace VideoOS.Platform.Messaging
{
    public class Message
    {
        public Message(string messageId, object data)
        {
            MessageId = messageId;
            Data = data;
        }

        public string MessageId { get; }

        public object Data { get; }
    }

    public static class MessageId
    {
        public static class Server
        {
            public const string NewEventCommand = "Server.NewEventCommand";
        }
    }
}
