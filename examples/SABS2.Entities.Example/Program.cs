using System;
using System.Collections.Generic;
using SABS2.Entities;

namespace SABS2.Entities.Example
{
    /// <summary>
    /// Builds a school, a class with its teacher, two pupils and one day of absences, and prints
    /// what the entities compute from them.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The absences below are recorded at 8, 9 and 10 o'clock of this day.
            DateTime tag = new DateTime(2024, 3, 12);

            Schule schule = new Schule { Schulart = "Realschule" };
            Lehrer lehrer = new Lehrer { Vorname = "Anna", Nachname = "Müller" };
            Klasse klasse = new Klasse { KlassenID = "5A", Klassenbezeichnung = "5a", Jahrgangsstufe = "5", Klassenleiter = lehrer, Schule = schule };

            Schueler tim = new Schueler { Vorname = "Tim", Nachname = "Berg", Klasse = klasse };
            // Lea's duty to bring a certificate runs 1 to 31 March, which contains the day; Tim
            // has no range.
            Schueler lea = new Schueler { Vorname = "Lea", Nachname = "Kurz", Klasse = klasse,
                Attestpflicht_ab = new DateTime(2024, 3, 1), Attestpflicht_bis = new DateTime(2024, 3, 31) };
            // The pupils point to the class, but the class's list is set separately here.
            klasse.SchuelerinKlasse = new List<Schueler> { tim, lea };

            Console.WriteLine("Klasse:           " + klasse + " / " + klasse.Schulart);
            Console.WriteLine("Klassenleiter:    " + new User { Lehrer = lehrer }.Lehrername);

            foreach (Schueler s in klasse.SchuelerinKlasse)
            {
                // The list is created empty because the absences are added to it next.
                Tagesabsenz ta = new Tagesabsenz { Schueler = s, Absenzen = new List<Absenz>() };
                // lesson 1 missed, lesson 2 missed and excused in writing, lesson 3 excused with a note
                ta.Absenzen.Add(new Absenz { Schueler = s, Art = Absenzenart.fehlt, datum_krank = tag, s1 = true, s2 = true, DatumInfo = tag.AddHours(8) });
                ta.Absenzen.Add(new Absenz { Schueler = s, Art = Absenzenart.SE, datum_krank = tag, s2 = true, DatumInfo = tag.AddHours(9) });
                ta.Absenzen.Add(new Absenz { Schueler = s, Art = Absenzenart.Attest, datum_krank = tag, s3 = true, DatumInfo = tag.AddHours(10) });

                Console.WriteLine();
                Console.WriteLine("Schüler:          " + ta.VollerName_mitKlasse + " (JGS " + ta.JGS + ")");
                Console.WriteLine("Attestpflicht am " + tag.ToString("dd.MM.yyyy") + ": " + (s.hat_Attestpflicht(tag) ? "ja" : "nein") + " [" + ta.Attestpflicht_Tag + "]");
                // Lesson 4 has no absence; the quotes make an empty text visible.
                Console.WriteLine("Stunden 1-4:      " + ta.s1.Klartext + " " + ta.s2.Klartext + " " + ta.s3.Klartext + " '" + ta.s4.Klartext + "'");
                Console.WriteLine("erledigt:         " + ta.erledigt);
                Console.WriteLine("Verspätung:       " + new Verspaetung { Schueler = s, Minuten = 10 });
            }
        }
    }
}
