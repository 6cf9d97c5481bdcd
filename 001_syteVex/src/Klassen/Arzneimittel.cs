/*
 * Plain data holder: six public string auto-properties, Name, MT, ME, VA, Bel and Bed, with no
 * validation, defaults or other logic.
 */
using System;
using SQLite.Net;
using syteVex.ModelView;

namespace syteVex.Klassen
{
    public class Arzneimittel
    {
        public String Name
        {
            get; set;
        }
        public String MT
        {
            get; set;
        }
        public String ME
        {
            get; set;
        }
        public String VA
        {
            get; set;
        }
        public String Bel
        {
            get; set;
        }
        public String Bed
        {
            get; set;
        }
    }
}
