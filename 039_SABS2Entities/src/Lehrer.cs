namespace SABS2.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Ein Lehrer, z. B. Klassenleiter einer Klasse oder mit einem User verknüpft.
    /// </summary>
    public class Lehrer
    {
        [Key]
        public int Lehrer_id { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        /// <summary>
        /// Anzuzeigender Name im Format "Nachname, Vorname".
        /// </summary>
        public string VollerName
        {
            get { return String.Format("{0}, {1}", Nachname, Vorname); }
        }
    }
}
