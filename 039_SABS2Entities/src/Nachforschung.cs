/*
 * Entity, keyed by NF_id, that records a timestamped Info text about a student, with the
 * recorder's id stored as a plain int.
 */
namespace SABS2.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Nachforschung
    {
        [Key]
        public int NF_id { get; set; }
        public DateTime Zeitpunkt { get; set; }
        public string Info { get; set; }
        public virtual Schueler Schueler { get; set; }
        public int Erfasser_id { get; set; }
    }
}
