/*
 * Builds the Entity Framework model of WorkflowContext without a database. It then checks the DDL
 * the model would emit for the alarm-to-process link table.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using ObvaVio.Data;
using Xunit;

namespace ObvaVio.Tests
{
    public class WorkflowContextTests
    {
        /// <summary>
        /// Answers the SQL Server version without opening a connection.
        /// </summary>
        private class FixedManifestTokenResolver : IManifestTokenResolver
        {
            public string ResolveManifestToken(System.Data.Common.DbConnection connection)
            {
                // Returning a fixed SQL Server 2008 token means the provider never opens the
                // connection to ask for the server version.
                return "2008";
            }
        }

        [Fact]
        public void ModelMakesTheAlarmWorkflowLinkTableInTheSolrotiaSchema()
        {
            // This handler must be added before the first context is created, because Entity
            // Framework raises Loaded only once, as it locks its configuration.
            DbConfiguration.Loaded += (sender, e) => e.ReplaceService<IManifestTokenResolver>((resolver, key) => new FixedManifestTokenResolver());
            // With no initializer, creating the context neither checks for nor creates a database.
            Database.SetInitializer<WorkflowContext>(null);

            using (WorkflowContext context = new WorkflowContext())
            {
                string ddl = ((IObjectContextAdapter)context).ObjectContext.CreateDatabaseScript();

                Assert.Contains("create table [SolrotiaWF].[AlarmWorkflowLinks]", ddl);
                Assert.Contains("[AlarmId] [varchar](255)", ddl);
                Assert.Contains("[ProcessInstanceId] [varchar](255)", ddl);
            }
        }
    }
}
