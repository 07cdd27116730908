// Stand-in for the game's servers: see Relay.cs.
using System;

namespace Services
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length >= 4 && args[0] == "relay")
            {
                Relay relay = new Relay(Guid.Parse(args[1]), Guid.Parse(args[2]), Guid.Parse(args[3]),
                    args.Length > 4 ? int.Parse(args[4]) : 0);
                Console.WriteLine("relay on " + relay.EndPoint);
                while (relay.Running)
                {
                    System.Threading.Thread.Sleep(100);
                }
                return;
            }
            Console.WriteLine("usage: relay <lobby id> <account id A> <account id B> [port]");
        }
    }
}
