/*
 * Entity Framework context exposing AlarmWorkflowLink rows as a set. OnModelCreating puts every
 * mapped table under the SolrotiaWF schema by default.
 */
using System.Data.Common;
using System.Data.Entity;

namespace ObvaVio.Data
{
    public class WorkflowContext : DbContext
    {
        private string schemaName = "SolrotiaWF";

        public WorkflowContext() : base()
        {

        }

        /// <summary>
        /// Reuses a caller's connection. contextOwnsConnection decides whether disposing the
        /// context also disposes that connection.
        /// </summary>
        public WorkflowContext(DbConnection existingConnection, bool contextOwnsConnection)
                : base(existingConnection, contextOwnsConnection)
        {

        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema(schemaName);
        }

        public DbSet<AlarmWorkflowLink> AlarmWorkflowLink { get; set; }
    }
}
