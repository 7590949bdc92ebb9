/*
 * Entity for a late arrival, keyed by Spaet_id, with minutes late, a with-reason flag, a remark, a
 * timestamp and a recorder id.
 */
namespace SABS2.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Verspaetung
    {
        [Key]
        public int Spaet_id { get; set; }
        public virtual Schueler Schueler { get; set; }
        public int Erfasser_id { get; set; }
        public int Minuten { get; set; }
        public bool MitGrund { get; set; }
        public string Bemerkung { get; set; }
        public DateTime Zeitpunkt { get; set; }

        public override string ToString()
        {
            // Needs Schueler loaded; for Minuten 7 the result is "<name with class> - 7min.".
            return Schueler.VollerName_mit_Klasse + " - " + Minuten + "min.";
        }
    }
}
