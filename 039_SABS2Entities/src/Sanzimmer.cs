/*
 * Entity for a student's stay, keyed by San_id, with start ab, end bis and a SanResultat. Its
 * read-only helpers derive display values from the Schueler navigation property.
 */
namespace SABS2.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Sanzimmer
    {
        [Key]
        public int San_id { get; set; }
        public virtual Schueler Schueler { get; set; }
        public int Erfasser_id { get; set; }

        public override string ToString()
        {
            // Needs Schueler and its Klasse loaded, otherwise it throws; the result looks like "5a
            // <name> seit 08:15".
            return Schueler.Klasse.Klassenbezeichnung + " " + Schueler.VollerName + " seit " + ab.ToShortTimeString();
        }

        /// <summary>
        /// Takes only the date part, so an entry started at 08:15 and one started at 14:00 on the
        /// same day give equal values.
        /// </summary>
        public DateTime Datum { get { return ab.Date; } }

        public DateTime ab { get; set; }

        public DateTime bis { get; set; }

        public SanResultat Resultat { get; set; }

        public string Klasse { get { return Schueler.Klasse.ToString(); } }

        public string Schueler_VollerName { get { return Schueler.VollerName; } }
    }
}
