using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace SABS2.Entities
{
    /// <summary>
    /// Klasse für Tagesabsenzen. 
    /// Hier werden alle Arten von Absenzen (siehe <see cref="Absenzenart"/>) zu einer Beobachtung im Tagesmonitor kombiniert.
    /// 
    /// </summary>
    public class Tagesabsenz {

        /// <summary>
        /// Liste der Absenzen, die bei dem Schüler und diesem Datum vorliegen.
        /// </summary>
        public List<Absenz> Absenzen { get; set; }

        

        /// <summary>
        /// Liefert die zum Schüler der Schüler-ID letzte zugeordnete ID eines zugeordneten Sekretariatsmitarbeiters. 
        /// </summary>
        public int LetzterBearbeiter
        {
            get
            {
                // Picks the record with the latest DatumInfo. OrderByDescending is a stable sort,
                // so when two records share the same DatumInfo, the one earlier in the list wins.
                // First() throws InvalidOperationException on an empty list.
                Absenz ab = Absenzen.OrderByDescending(x => x.DatumInfo).First();
                return ab.Bearbeitet_durch_id;
            }
        }

        /// <summary>
        /// Every derived property below is recomputed from Absenzen and Schueler on each read, and
        /// nothing is cached, so changes to the list show up on the next read. Absenzen must be set
        /// before any of them is read. Several of them call First() and throw
        /// InvalidOperationException when the list is empty.
        /// </summary>
        private Schueler _schueler;  // zum Schüler gehört je eine <see cref="Tagesabsenz"/>. Diese beinhaltet alle Absenzen.
        private bool _internAbwesend;

        /// <summary>
        /// Klasse des Schülers
        /// </summary>
        public string Klasse
        {
            get
            {
                // Reading this throws NullReferenceException when Schueler or its Klasse has not
                // been set. The same holds for JGS.
                return this.Schueler.Klasse.Klassenbezeichnung;
            }
        }
        /// <summary>
        /// Jahrgangsstufe des Schülers
        /// </summary>
        public string JGS
        {
            get
            {
                return this.Schueler.Klasse.Jahrgangsstufe;
            }
        }
        /// <summary>
        /// Anzuzeigender Name im Format "Nachname, Vorname".
        /// </summary>
        public string VollerName
        {
            get
            {
                return this.Schueler.VollerName;
            }
        }

        /// <summary>
        /// Alle losen Informationen zur Absenz
        /// </summary>
        public string Infos
        {
            get
            {
                // The records are sorted by DatumInfo ascending before the text is built, so it
                // reads in time order whatever order the list has. Date and time use the current
                // culture's short formats.
                string info = string.Empty;

                // Informationen aller Absenzen sollen als lose Zeichenkette zurückgeliefert werden.
                List<Absenz> lst = Absenzen.OrderBy(a => a.DatumInfo).ToList();
                foreach (Absenz a in lst)
                {
                    // The first record starts the text without a line break, and every later one
                    // is prefixed with Environment.NewLine. Two records therefore give two lines
                    // with no trailing break.
                    if (info == string.Empty)
                        info = info + a.DatumInfo.ToShortDateString() + " " + a.DatumInfo.ToShortTimeString() + " " + a.Art+": " + a.Bemerkung;
                    else
                        info = info + System.Environment.NewLine +  a.DatumInfo.ToShortDateString() + " " + a.DatumInfo.ToShortTimeString() + " " + a.Art + ": " + a.Bemerkung;
                }

                // The marker is always the last line, after all records.
                if (InternAbwesend)
                    info = info + System.Environment.NewLine + "Intern Abwesend";

                return info;
            }
        }

        /// <summary>
        /// Vollständiger Anzeigename des Schülers mit Klasse
        /// </summary>
        public string VollerName_mitKlasse
        {
            get
            {
                return this.Schueler.VollerName_mit_Klasse;
            }
        }

        // Zur Vereinfachung im Tagesmonitor: Datum des Monitors zurückgeben. 
        public DateTime Datum
        {
            get
            {
                // Uses datum_krank of the first record in list order, not of the earliest one, so
                // the row treats all its records as belonging to that single day. An empty list
                // throws InvalidOperationException here, and Attestpflicht_Tag fails the same way.
                return Absenzen.First().datum_krank;
            }
        }

        /// <summary>
        /// Gibt zurück, ob die Absenz erledigt ist oder nicht.
        /// </summary>
        public bool erledigt
        {
            get
            {
                // A lesson only blocks the settled state when it has text and a colour other than
                // green. White lessons have empty text and are ignored, while red, yellow and cyan
                // lessons carry "X" and make the row unsettled. For example, lessons 1 and 2 green
                // with lesson 3 yellow gives false, and an empty Absenzen list gives true. A KS
                // record dated today turns every lesson cyan, so such a row is never settled. Each
                // of the twelve reads below walks the whole Absenzen list again, so one call costs
                // twelve passes.
                bool erledigt = true;
                if (s1.Farbe != Color.Green && s1.Text != "")
                {
                    erledigt = false;
                }
                if (s2.Farbe != Color.Green && s2.Text != "")
                {
                    erledigt = false;
                }
                if (s3.Farbe != Color.Green && s3.Text != "")
                {
                    erledigt = false;
                }
                if (s4.Farbe != Color.Green && s4.Text != "")
                {
                    erledigt = false;
                }
                if (s5.Farbe != Color.Green && s5.Text != "")
                {
                    erledigt = false;
                }
                if (s6.Farbe != Color.Green && s6.Text != "")
                {
                    erledigt = false;
                }
                if (s7.Farbe != Color.Green && s7.Text != "")
                {
                    erledigt = false;
                }
                if (s8.Farbe != Color.Green && s8.Text != "")
                {
                    erledigt = false;
                }
                if (s9.Farbe != Color.Green && s9.Text != "")
                {
                    erledigt = false;
                }
                if (s10.Farbe != Color.Green && s10.Text != "")
                {
                    erledigt = false;
                }
                if (s11.Farbe != Color.Green && s11.Text != "")
                {
                    erledigt = false;
                }
                if (s12.Farbe != Color.Green && s12.Text != "")
                {
                    erledigt = false;
                }

                return erledigt;
            }
        }

        public string OK
        {
            get
            {
                // Maps the settled state to "X" or an empty cell, recomputing all twelve lessons
                // on each read.
                if (erledigt)
                {
                    return "X";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Attestpflicht_Tag
        {
            get
            {
                // The duty is checked for Datum, which is the datum_krank of the first record, so
                // with an empty list this read throws.
                if(Schueler.hat_Attestpflicht(Datum))
                    return "Attestpflicht";
                else
                    return string.Empty;                
            }
        }

        public string Attestpflicht_Gesamt
        {
            get
            {
                // Uses the overload without a date, unlike Attestpflicht_Tag, which passes Datum.
                if (Schueler.hat_Attestpflicht())
                    return "Attestpflicht";
                else
                    return string.Empty;                
            }
        }

        public string krank_bis
        {
            get
            {
                // Die längste Krankheit wird sich heraussuchen, wenn es mehrere gibt. 
                List<Absenz> absenzen = Absenzen.Where(a => a.datum_bis != new DateTime(1,1,1)).ToList();
                
                // new DateTime(1,1,1) equals default(DateTime), so records whose datum_bis was
                // never set are left out. The Count check is needed because Max throws
                // InvalidOperationException on an empty sequence.
                if (absenzen.Count > 0)
                {
                    // With several sick records the latest end date wins. For example, end dates
                    // of Datum plus one day and Datum plus three days give Datum plus three days.
                    DateTime dt = absenzen.Max(a => a.datum_bis);
                    // An end date equal to the monitor day gives an empty cell, the same as having
                    // no end date. Only the date parts are compared, so a time of day on datum_bis
                    // is ignored. An end date before Datum is still shown.
                    if (dt.Date != Datum.Date)
                        return dt.ToShortDateString();
                    else
                        return string.Empty;
                }
                else
                    return string.Empty;
                
            }
        }

        /// <summary>
        /// Liefert den Schüler zu dieser Absenz. Es wird eine Beziehung angelegt.
        /// </summary>
        public virtual Schueler Schueler
        {
            get { return _schueler; }
            set { _schueler = value; }
        }


        /// <summary>
        /// Gibt zurück, ob der Schüler intern abwesend ist.
        /// </summary>
        public bool InternAbwesend
        {
            get { return _internAbwesend; }
            set { _internAbwesend = value; }
        }
        #region Die Stundendarstellungen:
        // Für die einzelnen Stunden ist es wichtig, eine Farbe und einen String zu gewinnen. 
        // Dies geschiet jeweils in get{}
        public Stundenanzeige s1
        {
            get
            {
                // There are three flags per lesson. entsch_oder_unentsch means some record covers
                // the lesson, and entsch and unentsch refine its colour. entsch and
                // entsch_oder_unentsch only ever go from false to true, as does unentsch, so the
                // order of the records does not matter.
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        // KS is compared with DateTime.Now, not with Datum, so only a record dated
                        // on the current system day counts. Its lesson flag is never read, so it
                        // marks all twelve lessons at once, and it does not touch the other flags.
                        ganzt = true;
                    }
                    // SA alone only sets the presence flag, which leaves the lesson red unless
                    // another record supplies entsch.
                    if (a.Art == Absenzenart.fehlt && a.s1)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    // befreit, beurlaubt and entschuldigt each lead to yellow on their own.
                    if (a.Art == Absenzenart.befreit && a.s1)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s1)
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s1)
                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    // hat_Attestpflicht is asked on the record's own Schueler for its own
                    // datum_krank. Without the duty, SE counts like an Attest and turns the lesson
                    // green.
                    if (a.Art == Absenzenart.SE && a.s1 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s1 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s1)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                }

                // No covering record gives white with empty text. Covered without entsch gives
                // red, entsch without unentsch gives yellow, and entsch with unentsch gives green.
                // Every branch that sets unentsch also sets entsch, so unentsch without entsch
                // never occurs and the ifs below cover every case.
                Stundenanzeige anz = new Stundenanzeige("", Color.White);
                
                if (entsch_oder_unentsch == false)     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                // For example, SA alone gives red, SA plus entschuldigt gives yellow, and SA plus
                // Attest gives green.
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = new Stundenanzeige("X", Color.Green);
                }

                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    // This is applied last, so cyan overrides whatever colour the records gave.
                    // Its text "X" means a cyan lesson counts as unsettled in erledigt.
                    anz = new Stundenanzeige("X", Color.Cyan);
                }
                return anz;
            }
        }
        /// <summary>
        /// Lesson 2 uses the same rules as s1 but reads the s2 flag of each record. The KS check is
        /// repeated unchanged, so cyan always appears in all twelve lessons together.
        /// </summary>
        public Stundenanzeige s2
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date )
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s2)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s2)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s2)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s2)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s2 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s2 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s2)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 3 uses the same rules as s1 with the s3 flag.
        /// </summary>
        public Stundenanzeige s3
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s3)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s3)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s3)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s3)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s3 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s3 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s3)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 4 uses the same rules as s1 with the s4 flag. SA alone again gives red here.
        /// </summary>
        public Stundenanzeige s4
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s4)                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s4)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s4)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s4)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s4 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s4 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s4)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 5 uses the same rules as s1 with the s5 flag. An empty list gives white with
        /// empty text.
        /// </summary>
        public Stundenanzeige s5
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s5)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s5)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s5)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s5)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s5 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s5 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s5)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 6 uses the same rules as s1 with the s6 flag, and cyan from KS overrides the
        /// record colours.
        /// </summary>
        public Stundenanzeige s6
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s6)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s6)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s6)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s6)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s6 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s6 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s6)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 7 uses the same rules as s1 with the s7 flag. hat_Attestpflicht is called up to
        /// twice per SE record.
        /// </summary>
        public Stundenanzeige s7
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s7)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s7)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s7)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s7)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s7 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s7 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.Attest && a.s7)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 8 uses the same rules as s1 with the s8 flag.
        /// </summary>
        public Stundenanzeige s8
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s8)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s8)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s8)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s8)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s8 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s8 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s8)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 9 uses the same rules as s1 with the s9 flag.
        /// </summary>
        public Stundenanzeige s9
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s9)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s9)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s9)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s9)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s9 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s9 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s9)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 10 uses the same rules as s1 with the s10 flag.
        /// </summary>
        public Stundenanzeige s10
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s10)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s10)
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s10)
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s10)
                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s10 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s10 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s10)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 11 uses the same rules as s1 with the s11 flag.
        /// </summary>
        public Stundenanzeige s11
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s11)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s11)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s11)                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s11)                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s11 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s11 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s11)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        /// <summary>
        /// Lesson 12 uses the same rules as s1 with the s12 flag. It is the last lesson erledigt
        /// checks.
        /// </summary>
        public Stundenanzeige s12
        {
            get
            {
                bool entsch_oder_unentsch = false;
                bool entsch = false;
                bool unentsch = false;
                bool ganzt = false;

                foreach (Absenz a in Absenzen)
                {
                    // Wenn eine Absenz ganztägig ist, ist sie klar und man kann sich anzeigen lassen, was los ist. 
                    if (a.Art == Absenzenart.KS && a.datum_krank.Date == DateTime.Now.Date)
                    {
                        ganzt = true;
                    }
                    if (a.Art == Absenzenart.fehlt && a.s12)    // Was die Schülerabsenzen betrifft, gilt: alle Einträge müssen für die Stunde verfügbar sein, d.h. s1=1. Das wurde durch das ODER bei der Syncrhonisierung erreicht. 
                    {
                        entsch_oder_unentsch = true;
                    }
                    if (a.Art == Absenzenart.befreit && a.s12)
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.beurlaubt && a.s12)
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.entschuldigt && a.s12)
                    {
                        entsch = true;
                        entsch_oder_unentsch = true;
                    }

                    if (a.Art == Absenzenart.SE && a.s12 && !a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                    if (a.Art == Absenzenart.SE && a.s12 && a.Schueler.hat_Attestpflicht(a.datum_krank.Date))
                    {
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }

                    if (a.Art == Absenzenart.Attest && a.s12)
                    {
                        unentsch = true;
                        entsch_oder_unentsch = true;
                        entsch = true;
                    }
                }

                Stundenanzeige anz = new Stundenanzeige("", Color.White);

                if (entsch_oder_unentsch == false)                     // Farbe nur weiß
                {
                    anz = new Stundenanzeige("", Color.White);
                }
                if (entsch_oder_unentsch == true && entsch == false && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Red);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == false)
                {
                    anz = new Stundenanzeige("X", Color.Yellow);
                }
                if (entsch_oder_unentsch == true && entsch == true && unentsch == true)
                {
                    anz = anz = new Stundenanzeige("X", Color.Green);
                }
                // Nach der Prüfung der Absenzen: Wenn ganz für den Tag eingebt wurde, also mit Art=K und Stunde=NULL, dann ist das ad Cyan zu hinterlegen abzüglich der obrigen Prüfungen
                if (ganzt == true)
                {
                    anz = new Stundenanzeige("X", Color.Cyan);
                }

                return anz;
            }
        }
        #endregion
    }
}
