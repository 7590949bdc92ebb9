/*
 * User account entity, keyed by User_id, holding a password hash, role flags, a must-change flag
 * and an optional linked Lehrer.
 */
namespace SABS2.Entities
{
    using System.ComponentModel.DataAnnotations;

    public class User
    {
        [Key]
        public int User_id { get; set; }

        public string Username { get; set; }

        public string PWHash { get; set; }

        public bool IsAdmin { get; set; }

        public bool IsSek { get; set; }

        public bool PWmustChange { get; set; }

        public virtual Lehrer Lehrer { get; set; }

        /// <summary>
        /// Returns an empty string instead of null when no Lehrer is linked.
        /// </summary>
        public string Lehrername { get { var erg = string.Empty; if (Lehrer != null) { erg = Lehrer.VollerName; } return erg; } }

    }
}
