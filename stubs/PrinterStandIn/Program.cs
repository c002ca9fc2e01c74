// Stand-in for the printer, a device: plays it on a loopback TCP port for the printer tool.
using System;
using System.Configuration;

namespace PrinterStandIn
{
    static class Program
    {
        /// <summary>
        /// Takes the settings from App.config, then from Name=value arguments, and serves until
        /// Enter is pressed or the process ends.
        /// </summary>
        static void Main(string[] args)
        {
            StandIn standIn = new StandIn();
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                standIn.Set(key, ConfigurationManager.AppSettings[key]);
            foreach (string arg in args)
            {
                int pos = arg.IndexOf('=');
                standIn.Set(arg.Substring(0, pos), arg.Substring(pos + 1));
            }
            standIn.Start();
            Console.WriteLine("printer stand-in on 127.0.0.1:" + standIn.Port + ", storing in " + standIn.Folder);
            if (Console.In.ReadLine() == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            standIn.Stop();
        }
    }
}
