/*
 * Plain data holder for an exemption: the student, a reason text and a start time, plus print
 * texts named like the Bef_ fields in Optionen. It has no [Key] member.
 */
namespace SABS2.Entities
{
    using System;

    public class Befreiung
    {

        public Schueler Schueler { get; set; }

        public string Grund { get; set; }

        public DateTime ab { get; set; }

        //PRint
        public string Bef_Infotext { get; set; }

        public string Bef_Unterschriftenfeld1 { get; set; }

        public string Bef_Unterschriftenfeld2 { get; set; }

        public string Bef_Unterschriftenfeld3 { get; set; }

        public string Schulname { get; set; }

        public string Text_unten { get; set; }
    }
}
