namespace SABS2.Entities
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Eine Schule; die Klassen lesen ihre Schulart hier.
    /// </summary>
    public class Schule
    {
        [Key]
        public int Schule_id { get; set; }

        public string Schulart { get; set; }
    }
}
