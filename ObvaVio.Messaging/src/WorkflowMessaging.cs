/*
 * Exposes one compile-time string constant, so callers share a single spelling.
 */
namespace ObvaVio.Messaging
{
    public class WorkflowMessaging
    {
        public const string WorkflowIndiciation = "WORKFLOW_INDICATION";
    }
}
