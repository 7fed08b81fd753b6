using System;
using System.Collections.Generic;
using System.Threading;
using VideoOS.Platform;
using VideoOS.Platform.Background;

using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.ObjectModel;
using ObvaVio.Properties;

namespace ObvaVio
{
    namespace Background
    {
        public class WorkflowBackgroundPlugin : BackgroundPlugin
        {
            internal static Guid groupId = new Guid("38799b70-05aa-4565-bc85-056fdce3aac2"); // Id of event group
            internal static Guid event1Id = new Guid("36034821-8545-42fd-9a16-0929b95ed075"); // Event 
            internal static Guid event2Id = new Guid("f10a93d3-28a5-4472-aec4-a966ce5146a9");
            internal static Guid event3Id = new Guid("23daa90d-79ba-44a4-bca5-cc9e382a3248");
            internal static Guid event4Id = new Guid("e2636793-0ec1-4daa-ba09-f95c9b7cc491");

            internal static string groupName = "Workflow event group"; // Name of event group

            internal static Guid workflow_pluginPluginId = new Guid("7d12e00d-840d-4b49-8b68-4b1c014ac0ca"); // Id of plugin that the event types belong to
            internal static Guid workflow_pluginKind = new Guid("19b374da-f5f2-438d-8052-8eeac57cc921");   // ID of the event types along with the items which are
                                                                                                        // generating the events. In this case 'EventGeneratorKind'
            internal static Collection<EventGroup> eventGroups = new Collection<EventGroup>
            {
                new EventGroup { ID = groupId, Name = groupName},
            };

            internal static Collection<EventType> eventTypes = new Collection<EventType>
            {   
                new EventType { ID = event1Id, Message = "Workflow Event A", GroupID = groupId, SourceKinds = new List<Guid> { workflow_pluginKind }, DefaultSourceKind = workflow_pluginKind },
                new EventType { ID = event2Id, Message = "Workflow Event B", GroupID = groupId, SourceKinds = new List<Guid> { workflow_pluginKind }, DefaultSourceKind = workflow_pluginKind },
                new EventType { ID = event3Id, Message = "Workflow Event C", GroupID = groupId, SourceKinds = new List<Guid> { workflow_pluginKind }, DefaultSourceKind = workflow_pluginKind },
                new EventType { ID = event4Id, Message = "Workflow Event D", GroupID = groupId, SourceKinds = new List<Guid> { workflow_pluginKind }, DefaultSourceKind = workflow_pluginKind },
            };

            private bool _stop = false;

            private Thread _thread;

            private TcpListener _listener;

            public IPAddress Host { get; set; }

            public int Port { get; set; }

            /// <summary>
            /// Id property - must be unique across all installed plugins to avoid collision with other plugins.
            /// </summary>
            public override System.Guid Id
            {
                get { return WorkflowDefinition.WorkflowBackgroundPluginId; }
            }

            /// <summary>
            /// Name property - name shown in management user interface.
            /// </summary>
            public override string Name
            {
                get { return "Workflow Background Plugin"; }
            }

            //Environments that this must run, in by default it will only run on Server.
            public override List<EnvironmentType> TargetEnvironments
            {
                get
                {
                    return new List<EnvironmentType> { EnvironmentType.Service };
                }
            }

            public WorkflowBackgroundPlugin()
            {
                //Set the port to listen on and the IP Address which must be the IP Address of the recording server

                Port = 8818;
                Host = IPAddress.Parse("127.0.0.1");
                _stop = false; //Used to abort the background thread.       

                //Start the thread
                _thread = new Thread(Run);
                _thread.Name = "Background Workflow Thread - " + Host + ":" + Port;
                _thread.Start();

                //Indicate that it started successfully
                EnvironmentManager.Instance.Log(false, _thread.Name, "Workflow plugin started.");
            }

            /// <summary>
            /// Function to initialize plugin - this is the first function being called before anything else.
            /// </summary>
            public override void Init()
            {
            }

            /// <summary>
            /// Function to close plugin - function called when application exits.
            /// </summary>
            public override void Close()
            {
                //Indicate that the listener must be closed, and stop it so that a waiting accept returns
                _stop = true;
                _listener?.Stop();
            }

            /// <summary>
            /// Function to listen for events on the port and rebroadcast as Event Server Events
            /// </summary>
            public void Run()
            {
                while (!_stop)//This thread may never stop!
                {
                    try
                    {
                        //Creates a listener on the port and IP Address defined in the configuration
                        TcpListener listener = _listener = new TcpListener(Host, Port);
                        listener.Start();

                        Byte[] bytes = new Byte[256];
                        String data = null;

                        while (!_stop)
                        {
                            //Waits for clients to connect and reads until stream has been completed
                            try
                            {
                                using (TcpClient client = listener.AcceptTcpClient())
                                {
                                    NetworkStream stream = client.GetStream();
                                    client.ReceiveTimeout = 5000;
                                    client.SendTimeout = 5000;
                                    int i = 0;
                                    data = "";
                                    try
                                    {
                                        while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                                        {
                                            data += System.Text.Encoding.ASCII.GetString(bytes, 0, i);
                                            Console.WriteLine("Received: {0}", data);
                                        }
                                        //Split the data to get the device, its kind and the event type out
                                        String[] dataSplit = data.Split(new string[] { "   " }, StringSplitOptions.None);
                                        String deviceId = dataSplit[1];
                                        String deviceKind = dataSplit[2];
                                        String eventTypeId = dataSplit[3];

                                        //Get a reference to the workflow device so we can send an event from it.
                                        Item item = Configuration.Instance.GetItemConfiguration(workflow_pluginPluginId, new Guid(deviceKind), new Guid(deviceId));

                                        if (item == null)
                                            continue;

                                        foreach (EventType eventType in eventTypes)
                                        {
                                            if (eventType.ID == new Guid(eventTypeId))
                                            {
                                                EventSource eventSource = new EventSource { FQID = item.FQID, Name = item.Name, Description = "Workflow Event" };

                                                EventHeader eventHeader = new EventHeader()
                                                {
                                                    ID = Guid.NewGuid(),
                                                    Class = "Workflow Event",
                                                    Timestamp = DateTime.Now,
                                                    Message = eventType.Message,
                                                    MessageId = eventType.ID,
                                                    Name = "Workflow Event",
                                                    Priority = 3,
                                                    Source = eventSource
                                                };

                                                EventData eventData = new EventData()
                                                {
                                                    EventHeader = eventHeader
                                                };

                                                //Wrap the event in a message.
                                                Message message = new Message(MessageId.Server.NewEventCommand, eventData);

                                                EnvironmentManager.Instance.SendMessage(message);
                                            }
                                        }
                                    }
                                    catch (System.IO.IOException)
                                    {
                                        Console.Out.WriteLine("Reading failed");
                                        continue;
                                    }
                                    finally
                                    {
                                        client.Close();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!_stop) //Stopping the listener in Close() ends a waiting accept with an error
                                    EnvironmentManager.Instance.Log(true, _thread.Name, "Fatal error sending workflow indication " + ex.Message);
                            }
                        }

                        listener.Stop();

                        Thread.Sleep(1000);
                    }
                    catch (Exception err)
                    {
                        Thread.Sleep(1000);
                        EnvironmentManager.Instance.Log(true, _thread.Name, "Misc exception: " + err.Message);
                    }
                }
            }
        }
    }
}
