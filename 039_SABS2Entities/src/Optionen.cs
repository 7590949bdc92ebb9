/*
 * Holds application settings as an entity keyed by OPtionkey. The settings cover display flags,
 * server, port, path and database strings, IMAP settings, twelve numbered pairs of DateTime
 * values, weekday flags and two groups of print texts. The class implements
 * INotifyPropertyChanged, but only the nmpgserver setter raises PropertyChanged. Every other
 * property changes without notification, so bindings to those properties are not refreshed by this
 * class.
 */
namespace SABS2.Entities
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    public class Optionen : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for nmpgserver, which needs an explicit setter so it can raise the change
        /// event.
        /// </summary>
        string _nmpgserver;
        [Key]
        public int OPtionkey { get; set; }

        public bool grosseSchrift { get; set; }
        public bool nur_Klasse { get; set; }
        public bool nmtransfer { get; set; }

        public string nmpgserver
        {
            get
            {
                return _nmpgserver;
            }
            set
            {
                this._nmpgserver = value;
                // The name passed must match the property name exactly, or bound views will ignore
                // the notification.
                OnPropertyChanged("nmpgserver");
            }
        }

        public int nmpgport { get; set; }
        public bool nmjet { get; set; }

        public string nmmdbpfad { get; set; }

        public string nmpgdb { get; set; }

        public bool ESIS_Enabled { get; set; }

        public string ESIS_IMAP_Server { get; set; }

        public int ESIS_IMAP_Port { get; set; }

        public string ESIS_IMAP_User { get; set; }

        public string ESIS_IMAP_PW { get; set; }

        /// <summary>
        /// Twelve numbered values, s1a to s12a, each matched by its number with s1e to s12e below.
        /// </summary>
        public DateTime s1a { get; set; }

        public DateTime s2a { get; set; }
        public DateTime s3a { get; set; }
        public DateTime s4a { get; set; }
        public DateTime s5a { get; set; }
        public DateTime s6a { get; set; }
        public DateTime s7a { get; set; }
        public DateTime s8a { get; set; }
        public DateTime s9a { get; set; }
        public DateTime s10a { get; set; }
        public DateTime s11a { get; set; }
        public DateTime s12a { get; set; }

        public DateTime s1e { get; set; }

        public DateTime s2e { get; set; }
        public DateTime s3e { get; set; }
        public DateTime s4e { get; set; }
        public DateTime s5e { get; set; }
        public DateTime s6e { get; set; }
        public DateTime s7e { get; set; }
        public DateTime s8e { get; set; }
        public DateTime s9e { get; set; }
        public DateTime s10e { get; set; }
        public DateTime s11e { get; set; }
        public DateTime s12e { get; set; }

        /// <summary>
        /// One flag for each of the seven weekdays, from Montag to Sonntag.
        /// </summary>
        public bool Montag { get; set; }


        public bool Dienstag { get; set; }

        public bool Mittwoch { get; set; }

        public bool Donnerstag { get; set; }

        public bool Freitag { get; set; }

        public bool Samstag { get; set; }

        public bool Sonntag { get; set; }

        /// <summary>
        /// The Bef_ group below and the Beu_ group that follows are parallel sets of print
        /// settings. Only the Bef_ group has a Zeit_uebernehmen flag.
        /// </summary>
        public bool bef_init { get; set; }

        public string Bef_Infotext { get; set; }

        public string Bef_Unterschriftenfeld1 { get; set; }

        public string Bef_Unterschriftenfeld2 { get; set; }

        public string Bef_Unterschriftenfeld3 { get; set; }

        public bool Bef_direkt_drucken { get; set; }

        public bool Bef_Zeit_uebernehmen { get; set; }

        public bool beu_init { get; set; }

        public string Beu_Infotext { get; set; }

        public string Beu_Unterschriftenfeld1 { get; set; }

        public string Beu_Unterschriftenfeld2 { get; set; }

        public string Beu_Unterschriftenfeld3 { get; set; }

        public bool Beu_direkt_drucken { get; set; }


        //==============EVENTS==================	
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
