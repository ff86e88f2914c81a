// Stand-in for the desktop application that Updater updates and starts: it only says that it started.
class App
{
    static void Main()
    {
        System.Console.WriteLine("BeldeBex.v2.Win started");
    }
}
