/*
 * Entity for a special day with an Info text. It is keyed by the full DateTime Datum, including
 * any time part.
 */
namespace SABS2.Entities
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    public class Sondertag : INotifyPropertyChanged
    {
        [Key]
        public DateTime Datum { get; set; }

        public string Info { get; set; }

        public Sondertag(DateTime _Datum, string _Info)
        {
            this.Datum = _Datum;
            this.Info = _Info;
            this.OnPropertyChanged("Sondertag");
        }
        public Sondertag()
        {
            this.OnPropertyChanged("Sondertag");
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Taking a local copy avoids a race where the last handler is removed between the
            // check and the invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
