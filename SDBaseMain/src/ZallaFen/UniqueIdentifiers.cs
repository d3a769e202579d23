/*
 * Static helpers that read the host name, process name and user details of the running process,
 * and join host and process name into one id.
 */
namespace ZallaFen
{
    public class UniqueIdentifiers
    {
        public static string GenerateUniqueProcessId()
        {
            return GenerateUniqueProcessId(System.Net.Dns.GetHostName(), System.Diagnostics.Process.GetCurrentProcess().ProcessName);
        }

        public static string GenerateUniqueProcessId(string hostname, string processName)
        {
            // Host "PC1" and process "Excel" give "PC1_Excel", so two processes with the same name
            // on one host get the same id.
            return hostname + "_" + processName;
        }

        public static string GetMaschineName()
        {
            return System.Net.Dns.GetHostName();
        }

        public static string GetProcessName()
        {
            return System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        }

        public static string GetUserDomainName()
        {
            return System.Environment.UserDomainName;
        }

        public static string GetUserName()
        {
            return System.Environment.UserName;
        }
    }
}
