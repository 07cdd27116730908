// Stand-in for the game's servers: with no arguments the lobby service (LobbyService.cs, which starts a relay for
// each game), or one match relay by hand (Relay.cs).
using System;

namespace Services
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 4 && args[0] == "relay")
            {
                Relay relay = new Relay(Guid.Parse(args[1]), Guid.Parse(args[2]), Guid.Parse(args[3]));
                Console.WriteLine("relay on " + relay.EndPoint);
                while (relay.Running)
                {
                    System.Threading.Thread.Sleep(100);
                }
                return;
            }
            if (args.Length > 0)
            {
                Console.WriteLine("usage: (no arguments: the lobby service) | relay <lobby id> <account id A> <account id B>");
                return;
            }
            LobbyService service = new LobbyService();
            service.Start();
            Console.WriteLine("lobby service on " + service.EndPoint + "; Ctrl+C stops it");
            System.Threading.ManualResetEvent stop = new System.Threading.ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            service.Stop();
        }
    }
}
