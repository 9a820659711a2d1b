// Stand-in for the outside program host_file_update.exe, which IxleNia's FileDispatcher runs as
// "host_file_update.exe <host> <ip>" to point a host name at an instrument's IP address.
// It updates the hosts file that the "HostsFile" setting names (never this machine's own unless set so):
// the line naming the host is replaced, or one is added.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;

namespace HostFileUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            IPAddress address;
            if (args.Length != 2 || !IPAddress.TryParse(args[1], out address))
            {
                Console.Error.WriteLine("usage: host_file_update <host> <ip address>");
                return 1;
            }
            string hostsFile = ConfigurationManager.AppSettings["HostsFile"] ?? "hosts";
            hostsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, hostsFile);
            Update(hostsFile, args[0], address.ToString());
            return 0;
        }

        /// <summary>Replaces the line naming the host, or adds one.</summary>
        public static void Update(string hostsFile, string host, string ipAddress)
        {
            List<string> lines = new List<string>();
            if (File.Exists(hostsFile))
            {
                lines.AddRange(File.ReadAllLines(hostsFile));
            }
            string entry = ipAddress + "\t" + host;
            bool found = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string[] fields = lines[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length > 1 && !fields[0].StartsWith("#") && Array.IndexOf(fields, host, 1) > 0)
                {
                    lines[i] = entry;
                    found = true;
                }
            }
            if (!found)
            {
                lines.Add(entry);
            }
            File.WriteAllLines(hostsFile, lines.ToArray());
        }
    }
}
