/*
 * Entity Framework entity pairing an alarm id with a process instance id and a last-update time.
 * AlarmId carries an index for lookups by alarm.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObvaVio.Data
{
    public class AlarmWorkflowLink
    {
        public AlarmWorkflowLink()
        {
        }

        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Both id strings map to VARCHAR columns capped at 255 characters.
        /// </summary>
        [Index]
        [Column(TypeName = "VARCHAR")]
        [StringLength(255)]
        public string AlarmId { get; set; }

        [Column(TypeName = "VARCHAR")]
        [StringLength(255)]
        public string ProcessInstanceId { get; set; }

        public DateTime LastUpdate { get; set; }
    }
}
