// Stand-in for the phone's launcher: starts the app on the host and passes each line typed on
// standard input to it as a command, printing the screen after each, until quit or end of input.

namespace Host
{
    public static class Program
    {
        public static int Main()
        {
            using (var host = new HostRunner())
            {
                Console.WriteLine(host.Start());
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    if (line.Trim().Length == 0)
                        continue;
                    if (Console.IsInputRedirected)
                        Console.WriteLine("> " + line.Trim());
                    Console.WriteLine(host.Run(line));
                }
            }
            return 0;
        }
    }
}
