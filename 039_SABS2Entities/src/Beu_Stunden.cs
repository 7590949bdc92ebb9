/*
 * Plain data holder that pairs a DateTime Tag with twelve independent bool flags, s01 through s12.
 * Each flag has a private field and a get/set property with no validation. Beurlaubung keeps a
 * list of these in betroffene_Stunden, so one instance is one entry in that list.
 */
using System;

namespace SABS2.Entities
{
    public class Beu_Stunden
    {
        /// <summary>
        /// Holds DateTime.MinValue until it is set, and the setter keeps the whole value, including
        /// any time part.
        /// </summary>
        private DateTime _Tag;
        /// <summary>
        /// All twelve flags start as false, so an instance with only Tag set has every flag
        /// cleared.
        /// </summary>
        private bool _s01;
        private bool _s02;
        private bool _s03;
        private bool _s04;
        private bool _s05;
        private bool _s06;
        private bool _s07;
        private bool _s08;
        private bool _s09;
        private bool _s10;
        private bool _s11;
        private bool _s12;

        public DateTime Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public bool s01
        {
            get { return _s01; }
            set { _s01 = value; }
        }
        public bool s02
        {
            get { return _s02; }
            set { _s02 = value; }
        }
        public bool s03
        {
            get { return _s03; }
            set { _s03 = value; }
        }
        public bool s04
        {
            get { return _s04; }
            set { _s04 = value; }
        }
        public bool s05
        {
            get { return _s05; }
            set { _s05 = value; }
        }
        public bool s06
        {
            get { return _s06; }
            set { _s06 = value; }
        }
        public bool s07
        {
            get { return _s07; }
            set { _s07 = value; }
        }
        public bool s08
        {
            get { return _s08; }
            set { _s08 = value; }
        }
        public bool s09
        {
            get { return _s09; }
            set { _s09 = value; }
        }
        public bool s10
        {
            get { return _s10; }
            set { _s10 = value; }
        }
        public bool s11
        {
            get { return _s11; }
            set { _s11 = value; }
        }
        public bool s12
        {
            get { return _s12; }
            set { _s12 = value; }
        }
    }
}
