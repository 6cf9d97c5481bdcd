// The launcher: starts the app on a data folder and reads commands from the terminal (see Phone.cs).
namespace Launcher
{
    public static class Program
    {
        const string Help = "commands: tap ID | longtap ID | type ID TEXT | input TEXT (into the dialog) | key ID [KEY] | pick ID INDEX | check ID | tab ID INDEX | menu ITEM | popup ITEM | dialog BUTTON|INDEX | date YYYY-MM-DD | scan [TEXT] | folder PATH | back | screen | help | quit";

        public static int Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".sytevex");
            Phone phone = new Phone(Path.GetFullPath(data));
            Console.WriteLine(Help);
            Console.Write(phone.Screen());
            string line;
            while (!phone.Ended)
            {
                Console.Write("> ");
                if ((line = Console.ReadLine()) == null) break;
                if (line.Trim() == "quit") break;
                if (line.Trim() == "help") { Console.WriteLine(Help); continue; }
                try { Console.Write(phone.Do(line)); }
                catch (Exception e) { Console.WriteLine("! " + e.GetType().Name + ": " + e.Message); Console.Write(phone.Screen()); }
            }
            return 0;
        }
    }
}
