namespace SABS2.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Ein Schüler mit seiner Klasse und dem Zeitraum einer Attestpflicht.
    /// </summary>
    public class Schueler
    {
        [Key]
        public int Schueler_id { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        // foreign key
        public virtual Klasse Klasse { get; set; }

        /// <summary>
        /// Erster Tag der Attestpflicht; nicht gesetzt (01.01.0001) heißt keine Attestpflicht.
        /// </summary>
        public DateTime Attestpflicht_ab { get; set; }

        /// <summary>
        /// Letzter Tag der Attestpflicht; nicht gesetzt heißt ohne Ende.
        /// </summary>
        public DateTime Attestpflicht_bis { get; set; }

        /// <summary>
        /// Klassenbezeichnung zur Anzeige; needs Klasse to be loaded.
        /// </summary>
        public string Klasse_Anzeige
        {
            get { return Klasse.Klassenbezeichnung; }
        }

        /// <summary>
        /// Anzuzeigender Name im Format "Nachname, Vorname".
        /// </summary>
        public string VollerName
        {
            get { return String.Format("{0}, {1}", Nachname, Vorname); }
        }

        /// <summary>
        /// Anzeigename mit Klasse, z. B. "Müller, Anna (5a)"; needs Klasse to be loaded.
        /// </summary>
        public string VollerName_mit_Klasse
        {
            get { return String.Format("{0} ({1})", VollerName, Klasse_Anzeige); }
        }

        /// <summary>
        /// Ob der Schüler heute attestpflichtig ist.
        /// </summary>
        public bool hat_Attestpflicht()
        {
            return hat_Attestpflicht(DateTime.Now);
        }

        /// <summary>
        /// Ob der Schüler am Tag Datum attestpflichtig ist: der Tag liegt ab Attestpflicht_ab und
        /// bis Attestpflicht_bis, beide einschließlich; nur die Datumsteile zählen.
        /// </summary>
        public bool hat_Attestpflicht(DateTime Datum)
        {
            if (Attestpflicht_ab == new DateTime(1, 1, 1))
                return false;
            return Datum.Date >= Attestpflicht_ab.Date
                && (Attestpflicht_bis == new DateTime(1, 1, 1) || Datum.Date <= Attestpflicht_bis.Date);
        }
    }
}
