/*
 * Plain mutable holder pairing a process instance identifier with an unstructured string payload.
 */
namespace ObvaVio.Messaging
{
    public class WorkflowIndicationData
    {
        public string ProcessInstanceId { get; set; }
        public string Data { get; set; }
    }
}
