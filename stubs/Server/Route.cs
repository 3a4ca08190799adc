// Stand-in for the backend's schedule records: one weekly timetable line of data.json, e.g.
// "SU 2578 SU SVO/B LHR/4 10:05 250 1234567 A321".
using System;
using System.Globalization;

namespace Server
{
    public sealed class Route
    {
        public string Carrier, Number, Operator, From, FromTerminal, To, ToTerminal, Days, Equipment;
        public TimeSpan Departure;
        public int Minutes;

        public static Route Parse(string line)
        {
            string[] f = line.Split(' ');
            string[] from = (f[3] + "/").Split('/'), to = (f[4] + "/").Split('/');
            return new Route
            {
                Carrier = f[0], Number = f[1], Operator = f[2], From = from[0], FromTerminal = from[1], To = to[0], ToTerminal = to[1],
                Departure = TimeSpan.ParseExact(f[5], @"hh\:mm", CultureInfo.InvariantCulture), Minutes = int.Parse(f[6]), Days = f[7], Equipment = f[8]
            };
        }

        /// <summary>Whether it flies on that day (Days holds 1 for Monday ... 7 for Sunday).</summary>
        public bool Runs(DateTime day)
        {
            return Days.IndexOf((char)('1' + ((int)day.DayOfWeek + 6) % 7)) >= 0;
        }
    }
}
