// Stand-in for the VMS plug-in SDK (VideoOS.Platform): the host's environment, its login, its log and its message bus.
using System;
using System.Collections.Generic;
using System.Net;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;

namespace VideoOS.Platform
{
    public enum EnvironmentType
    {
        Service,
        SmartClient
    }

    public class EnvironmentManager
    {
        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        public EnvironmentType EnvironmentType { get; set; }

        public string LoginAuthType { get; set; }

        public NetworkCredential LoginNetworkCredential { get; set; }

        /// <summary>
        /// Every message sent, in the order sent.
        /// </summary>
        public List<Message> SentMessages { get; } = new List<Message>();

        public void Log(bool error, string source, string message)
        {
            Console.WriteLine("{0}{1}: {2}", error ? "ERROR " : "", source, message);
        }

        public void SendMessage(Message message)
        {
            EventData eventData = message.Data as EventData;
            Console.WriteLine("Message {0}{1}", message.MessageId,
                eventData == null ? "" : ": " + eventData.EventHeader.Message + " from " + eventData.EventHeader.Source.Name);
            lock (SentMessages)
            {
                SentMessages.Add(message);
            }
        }
    }
}
