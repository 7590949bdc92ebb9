using System.ComponentModel.DataAnnotations;

namespace SABS2.Entities
{
    /// <summary>
    /// Klasse, die speichert, welche Sekretariatsbenutzer im Sekretariat welche Klasse einsehen können.
    /// </summary>
    public class Zugriffsrecht
    {
        /// <summary>
        /// Each instance grants one User visibility of one Klasse, so a user with several classes
        /// needs one instance per class.
        /// </summary>
        private int _zugriff_id;
        private Klasse _klasse;
        private User _user;
        /// <summary>
        /// ID des Zugriffsrecht
        /// </summary>
        [Key]
        public int Zugriff_id
        {
            // [Key] marks Zugriff_id as the identifier, separate from the Klasse and User it
            // links.
            get { return _zugriff_id; }
            set { _zugriff_id = value; }
        }
        /// <summary>
        /// Klasse, auf die das Zugriffsrecht zugreift
        /// </summary>
        public Klasse Klasse
        {
            get { return _klasse; }
            set { _klasse = value; }
        }
        /// <summary>
        /// Sekretariatsbenutzer, der das Recht hat.
        /// </summary>
        public virtual User User
        {
            get { return _user; }
            set { _user = value; }
        }
    }
}
