/*
 * Holds an application's identifiers, name and deployment key as plain properties that can be read
 * and set.
 */
namespace Solrotia.Activiti {

    public class ActivitiApplication {
        public string Id { get; set; }

        public string DefaultAppId { get; set; }

        public string Name { get; set; }

        public string DeploymentId { get; set; }

        public string DeploymentKey { get; set; }
    }
}
