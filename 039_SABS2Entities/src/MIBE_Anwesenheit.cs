/*
 * Flat record of five strings (Klasse, Name, Gruppe, abgemeldet and Datum), each exposed as a
 * plain get/set property without checks.
 */
using System.ComponentModel.DataAnnotations;

namespace SABS2.Entities
{
    public class MIBE_Anwesenheit
    {
        private string _Klasse;
        private string _Name;
        private string _Gruppe;
        private string _abgemeldet;
        /// <summary>
        /// Datum is kept as text rather than a DateTime, so no parsing or format check happens
        /// here.
        /// </summary>
        private string _Datum;

        public string Klasse
        {
            get { return _Klasse; }
            set { _Klasse = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Gruppe
        {
            get { return _Gruppe; }
            set { _Gruppe = value; }
        }
        public string abgemeldet
        {
            get { return _abgemeldet; }
            set { _abgemeldet = value; }
        }
        public string Datum
        {
            get { return _Datum; }
            set { _Datum = value; }
        }




    }
}
