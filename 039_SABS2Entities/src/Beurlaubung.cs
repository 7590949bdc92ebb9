/*
 * Mutable data holder that groups a Schueler, text fields and a DateTime ab with a list of
 * Beu_Stunden entries. Every member is a get/set property over a private field with no checks. The
 * constructor only prepares the list, so the other values must be assigned before a consumer reads
 * them.
 */
using System;
using System.Collections.Generic;

namespace SABS2.Entities
{
    public class Beurlaubung
    {
        /// <summary>
        /// Creates the list here so entries can be added to betroffene_Stunden at once. The public
        /// setter can still replace the list, or set it to null.
        /// </summary>
        public Beurlaubung()
        {
            betroffene_Stunden = new List<Beu_Stunden>();
        }
        /// <summary>
        /// Schueler and all the string fields stay null until they are assigned, because nothing in
        /// the class supplies defaults.
        /// </summary>
        private Schueler _Schueler;
        private string _Grund;
        /// <summary>
        /// Stays DateTime.MinValue until it is set, because DateTime is a value type with that
        /// default.
        /// </summary>
        private DateTime _ab;
        private string _Beu_Infotext;
        private string _Beu_Unterschriftenfeld1;
        private string _Beu_Unterschriftenfeld2;
        private string _Beu_Unterschriftenfeld3;
        private string _Schulname;
        private string _Text_unten;
        private List<Beu_Stunden> _betroffene_Stunden;

        public Schueler Schueler
        {
            get { return _Schueler; }
            set { _Schueler = value; }
        }
        public string Grund
        {
            get { return _Grund; }
            set { _Grund = value; }
        }
        public DateTime ab
        {
            get { return _ab; }
            set { _ab = value; }
        }
        public string Beu_Infotext
        {
            get { return _Beu_Infotext; }
            set { _Beu_Infotext = value; }
        }
        public string Beu_Unterschriftenfeld1
        {
            get { return _Beu_Unterschriftenfeld1; }
            set { _Beu_Unterschriftenfeld1 = value; }
        }
        public string Beu_Unterschriftenfeld2
        {
            get { return _Beu_Unterschriftenfeld2; }
            set { _Beu_Unterschriftenfeld2 = value; }
        }
        public string Beu_Unterschriftenfeld3
        {
            get { return _Beu_Unterschriftenfeld3; }
            set { _Beu_Unterschriftenfeld3 = value; }
        }
        public string Schulname
        {
            get { return _Schulname; }
            set { _Schulname = value; }
        }
        public string Text_unten
        {
            get { return _Text_unten; }
            set { _Text_unten = value; }
        }
        public List<Beu_Stunden> betroffene_Stunden
        {
            get { return _betroffene_Stunden; }
            set { _betroffene_Stunden = value; }
        }
    }
}
