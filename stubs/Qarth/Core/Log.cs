// Stand-in for Qarth's Log (not the real framework): one line each to standard output.
using System;

namespace Qarth
{
    public static class Log
    {
        public static void i(string msg)
        {
            Console.WriteLine(msg);
        }

        public static void w(string msg)
        {
            Console.WriteLine("[W] " + msg);
        }

        public static void e(string msg)
        {
            Console.WriteLine("[E] " + msg);
        }
    }
}
