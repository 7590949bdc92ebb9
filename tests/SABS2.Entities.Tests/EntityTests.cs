/*
 * Tests for the school absence entities: how names and classes are shown, the date range in which
 * a pupil must bring a medical certificate (Attestpflicht), and how a day's absences colour each
 * lesson. Each test builds a pupil through the shared helper, which varies only the two
 * Attestpflicht dates. The last two tests put Absenz entries into a Tagesabsenz and read back the
 * colour and settled state of single lessons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SABS2.Entities;
using Xunit;

namespace SABS2.Entities.Tests
{
    public class EntityTests
    {
        /// <summary>
        /// Builds one fixed pupil in class 5a with a class teacher. Only the start and end of the
        /// duty vary, and a default DateTime for either stands for an unset date.
        /// </summary>
        private static Schueler Pupil(DateTime ab, DateTime bis)
        {
            Klasse klasse = new Klasse { Klassenbezeichnung = "5a", Klassenleiter = new Lehrer { Vorname = "Anna", Nachname = "Müller" } };
            return new Schueler { Vorname = "Tim", Nachname = "Berg", Klasse = klasse, Attestpflicht_ab = ab, Attestpflicht_bis = bis };
        }

        [Fact]
        public void NamesAreShownAsNachnameVornameWithTheClass()
        {
            // Both dates are left unset, since only the naming is checked here.
            Schueler s = Pupil(default(DateTime), default(DateTime));

            Assert.Equal("Berg, Tim", s.VollerName);
            Assert.Equal("5a", s.Klasse_Anzeige);
            // Expected format for a late arrival: the full name, the class in brackets, then the
            // minutes, e.g. 10 gives " - 10min.".
            Assert.Equal("Berg, Tim (5a) - 10min.", new Verspaetung { Schueler = s, Minuten = 10 }.ToString());
            Assert.Equal("Müller, Anna", new User { Lehrer = s.Klasse.Klassenleiter }.Lehrername);
        }

        [Fact]
        public void AttestpflichtHoldsFromAbToBisInclusiveByDate()
        {
            // The start carries a time of 12:00, so the checks below show whether the range
            // compares whole dates or exact times.
            Schueler s = Pupil(new DateTime(2024, 3, 1, 12, 0, 0), new DateTime(2024, 3, 31));

            Assert.False(s.hat_Attestpflicht(new DateTime(2024, 2, 29, 23, 0, 0)));
            // 08:00 on the start day lies before the 12:00 start time yet counts, so the start is
            // compared by date only.
            Assert.True(s.hat_Attestpflicht(new DateTime(2024, 3, 1, 8, 0, 0)));
            // 18:00 on the end day lies after the midnight end yet counts, so the end is inclusive
            // for the whole day.
            Assert.True(s.hat_Attestpflicht(new DateTime(2024, 3, 31, 18, 0, 0)));
            Assert.False(s.hat_Attestpflicht(new DateTime(2024, 4, 1)));
        }

        [Fact]
        public void AttestpflichtWithoutStartNeverHoldsAndWithoutEndStaysOpen()
        {
            // An unset start means no duty, even with an end far in the future.
            Assert.False(Pupil(default(DateTime), new DateTime(2999, 1, 1)).hat_Attestpflicht(new DateTime(2024, 1, 1)));
            Assert.False(Pupil(default(DateTime), new DateTime(2999, 1, 1)).hat_Attestpflicht());

            // With an unset end the duty has no upper limit. The overload without an argument is
            // checked against today, one day after the start.
            Schueler open = Pupil(DateTime.Today.AddDays(-1), default(DateTime));
            Assert.True(open.hat_Attestpflicht());
            Assert.True(open.hat_Attestpflicht(new DateTime(2999, 1, 1)));
            Assert.False(Pupil(DateTime.Today.AddDays(1), default(DateTime)).hat_Attestpflicht());
        }

        [Fact]
        public void TheDayMonitorColoursLessonsByTheAttestRule()
        {
            DateTime tag = new DateTime(2024, 3, 12);
            Schueler mitPflicht = Pupil(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            Schueler ohnePflicht = Pupil(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30));

            // Lesson 1 is missed with the duty in force (expected red). Lesson 2 has an SE entry
            // with the duty (expected yellow). Lesson 3 has an SE entry whose pupil has no duty in
            // March (expected green).
            Tagesabsenz ta = new Tagesabsenz { Schueler = mitPflicht, Absenzen = new List<Absenz>() };
            ta.Absenzen.Add(new Absenz { Schueler = mitPflicht, Art = Absenzenart.fehlt, datum_krank = tag, s1 = true, s2 = true, s3 = true });
            ta.Absenzen.Add(new Absenz { Schueler = mitPflicht, Art = Absenzenart.SE, datum_krank = tag, s2 = true });
            ta.Absenzen.Add(new Absenz { Schueler = ohnePflicht, Art = Absenzenart.SE, datum_krank = tag, s3 = true });

            Assert.Equal(Color.Red, ta.s1.Farbe);
            Assert.Equal(Color.Yellow, ta.s2.Farbe);
            Assert.Equal(Color.Green, ta.s3.Farbe);
            Assert.Equal("Attestpflicht", ta.Attestpflicht_Tag);
            Assert.Equal("Berg, Tim (5a)", ta.VollerName_mitKlasse);
            // Not settled here; the next test, where every marked lesson turns green, expects
            // true.
            Assert.False(ta.erledigt);
        }

        [Fact]
        public void AnAttestSettlesTheLessonWhetherTheSeWithDutyComesBeforeOrAfterIt()
        {
            DateTime tag = new DateTime(2024, 3, 12);
            Schueler mitPflicht = Pupil(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            Absenz attest = new Absenz { Schueler = mitPflicht, Art = Absenzenart.Attest, datum_krank = tag, s1 = true, s12 = true };
            Absenz se = new Absenz { Schueler = mitPflicht, Art = Absenzenart.SE, datum_krank = tag, s1 = true, s12 = true };

            // Both lists hold the same two entries in opposite order, so the result must not
            // depend on the order of the list.
            foreach (List<Absenz> absenzen in new[] { new List<Absenz> { attest, se }, new List<Absenz> { se, attest } })
            {
                Tagesabsenz ta = new Tagesabsenz { Schueler = mitPflicht, Absenzen = absenzen };
                Assert.Equal(Color.Green, ta.s1.Farbe);
                Assert.Equal(Color.Green, ta.s12.Farbe);
                Assert.True(ta.erledigt);
            }
        }
    }
}
