using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using Xunit;

namespace ObvaVio.Tests
{
    public class EventServerTests
    {
        private static readonly Guid PluginId = new Guid("7d12e00d-840d-4b49-8b68-4b1c014ac0ca");
        private static readonly Guid Kind = new Guid("19b374da-f5f2-438d-8052-8eeac57cc921");
        /// <summary>
        /// The test expects the plug-in to define this event type with the message Workflow Event
        /// A.
        /// </summary>
        private const string EventA = "36034821-8545-42fd-9a16-0929b95ed075";

        /// <summary>
        /// Sends one indication as a client does and waits until the plug-in has handled it and closed the connection.
        /// </summary>
        private static void Send(string indication)
        {
            // Refused connections are retried while the listener may still be starting. Tries 0 to
            // 49 each sleep 100 ms, so the 51st failure, after about five seconds, reaches the
            // caller.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", 8818))
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] bytes = Encoding.ASCII.GetBytes(indication);
                        stream.Write(bytes, 0, bytes.Length);
                        // Shutting down the send side marks the end of the indication. The
                        // one-byte Read then blocks until the plug-in closes its side, so the
                        // assertions that follow run only after it has finished.
                        client.Client.Shutdown(SocketShutdown.Send);
                        stream.Read(new byte[1], 0, 1);
                        return;
                    }
                }
                catch (SocketException) when (tries < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void IndicationsFromTheRegisteredDeviceBecomeEvents()
        {
            Item device = new Item { FQID = new FQID { Kind = Kind, ObjectId = Guid.NewGuid() }, Name = "Gate 1" };
            Configuration.Instance.AddItem(PluginId, device);
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Service;
            // EnvironmentManager.Instance is shared by every test, so its message list is emptied
            // first.
            EnvironmentManager.Instance.SentMessages.Clear();
            StringWriter console = new StringWriter();
            // The stub's Log writes to Console, so this captures the plug-in's log, including
            // lines prefixed ERROR.
            Console.SetOut(console);

            WorkflowDefinition definition = new WorkflowDefinition();
            Assert.NotNull(definition.Icon);
            definition.Init();
            try
            {
                Send("p1   " + device.FQID.ObjectId + "   " + Kind + "   " + EventA);
                Message message = Assert.Single(EnvironmentManager.Instance.SentMessages);
                Assert.Equal(MessageId.Server.NewEventCommand, message.MessageId);
                EventHeader header = ((EventData)message.Data).EventHeader;
                Assert.Equal("Workflow Event A", header.Message);
                Assert.Equal("Gate 1", header.Source.Name);
                Assert.Same(device.FQID, header.Source.FQID);

                // An unknown device id and then an unknown event type id are sent; neither may add
                // a message, so the count stays at one.
                Send("p1   " + Guid.NewGuid() + "   " + Kind + "   " + EventA);
                Send("p1   " + device.FQID.ObjectId + "   " + Kind + "   " + Guid.NewGuid());
                Assert.Single(EnvironmentManager.Instance.SentMessages);

                Send("p1   " + device.FQID.ObjectId);
                // The log is polled for up to 50 × 100 ms before the assertion reads it.
                for (int i = 0; i < 50 && !console.ToString().Contains("ERROR"); i++)
                    Thread.Sleep(100);
                Assert.Contains("ERROR Background Workflow Thread - 127.0.0.1:8818: Fatal error sending workflow indication", console.ToString());
                Assert.Single(EnvironmentManager.Instance.SentMessages);
            }
            finally
            {
                // Background plug-ins are closed before the definition, in the same order the host
                // uses.
                foreach (BackgroundPlugin plugin in definition.BackgroundPlugins)
                    plugin.Close();
                definition.Close();
            }
            // Close() stops the listener at once, so the port is free again.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 8818).Close());
        }
    }
}
