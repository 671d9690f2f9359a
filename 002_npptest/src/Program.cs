/*
 * Tests whether TCP connections to a host on ports 443 and 80 can be opened, exiting with -1 if
 * either fails or times out and 0 otherwise.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;

namespace npptest
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                CheckSite("microsoft.com", 443);
                // Runs only if the port 443 check did not throw.
                CheckSite("microsoft.com", 80);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        private static void CheckSite(string host, int port)
        {
            using (var client = new TcpClient())
            {
                var res = client.BeginConnect(host, port, null, null);
                // Waits at most ten seconds; on timeout it throws, and the using block disposes
                // the client.
                if (!res.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)))
                    throw new Exception("Failed to connect.");
                // Rethrows any connection error, such as a refused connection.
                client.EndConnect(res);
            }
        }
    }
}
