/*
 * Record with one Buchungsart value for each weekday, a Schueler, an ab/bis DateTime pair and an
 * int Gruppe, keyed by MIBE_Bu_ID. gebucht reads the weekday of a given date and reports whether
 * that day's Buchungsart is anything other than keine. SKlasse and SName forward to members of the
 * attached Schueler, so Schueler must be set before either is read.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SABS2.Entities
{
    public class MIBE_Buchung
    {
        private int _MIBE_Bu_ID;
        private Schueler _Schueler;
        private DateTime _ab;
        private DateTime _bis;
        /// <summary>
        /// The seven day fields start at enum value 0, which is Buchungsart.keine. A new instance
        /// therefore makes gebucht return false for every date until a day is set.
        /// </summary>
        private Buchungsart _Mo_Art;
        private Buchungsart _Di_Art;
        private Buchungsart _Mi_Art;
        private Buchungsart _Do_Art;
        private Buchungsart _Fr_Art;
        private Buchungsart _Sa_Art;
        private Buchungsart _So_Art;
        private int _Gruppe;
        /// <summary>
        /// The DataAnnotations Key attribute marks this property as the entity's key.
        /// </summary>
        [Key]
        public int MIBE_Bu_ID
        {
            get { return _MIBE_Bu_ID; }
            set { _MIBE_Bu_ID = value; }
        }
        public Schueler Schueler
        {
            get { return _Schueler; }
            set { _Schueler = value; }
        }
        public DateTime ab
        {
            get { return _ab; }
            set { _ab = value; }
        }
        public DateTime bis
        {
            get { return _bis; }
            set { _bis = value; }
        }
        public Buchungsart Mo_Art
        {
            get { return _Mo_Art; }
            set { _Mo_Art = value; }
        }
        public Buchungsart Di_Art
        {
            get { return _Di_Art; }
            set { _Di_Art = value; }
        }
        public Buchungsart Mi_Art
        {
            get { return _Mi_Art; }
            set { _Mi_Art = value; }
        }
        public Buchungsart Do_Art
        {
            get { return _Do_Art; }
            set { _Do_Art = value; }
        }
        public Buchungsart Fr_Art
        {
            get { return _Fr_Art; }
            set { _Fr_Art = value; }
        }
        public Buchungsart Sa_Art
        {
            get { return _Sa_Art; }
            set { _Sa_Art = value; }
        }
        public Buchungsart So_Art
        {
            get { return _So_Art; }
            set { _So_Art = value; }
        }

        /// <summary>
        /// Exactly one of the seven weekday tests matches a given date, and Erg becomes true only
        /// if that day's value is not keine. For example, a Wednesday with Mi_Art = Essen gives
        /// true, and a Wednesday with Mi_Art = keine gives false. ab and bis play no part in this
        /// result, and the time of day is ignored.
        /// </summary>
        public bool gebucht(DateTime Datum)
        {
            bool Erg = false;
            if (Datum.DayOfWeek == DayOfWeek.Monday)
                if (Mo_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Tuesday)
                if (Di_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Wednesday)
                if (Mi_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Thursday)
                if (Do_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Friday)
                if (Fr_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Saturday)
                if (Sa_Art != Buchungsart.keine)
                    Erg = true;
            if (Datum.DayOfWeek == DayOfWeek.Sunday)
                if (So_Art != Buchungsart.keine)
                    Erg = true;
            return Erg;


        }
        public int Gruppe
        {
            get { return _Gruppe; }
            set { _Gruppe = value; }
        }

        /// <summary>
        /// Reads through Schueler without a null check, so a NullReferenceException is thrown if
        /// Schueler is unset. SName behaves the same way.
        /// </summary>
        public string SKlasse
        {
            get { return this.Schueler.Klasse_Anzeige; }
        }
        public string SName
        {
            get { return this.Schueler.VollerName; }
        }


    }
}
