namespace Solrotia.Activiti {

    /// <summary>
    /// A workflow-server group that a view item is given; no caller reads a member of it yet.
    /// </summary>
    public class ActivitiGroup {
    }
}
