// Stand-in for MabelHUB, the host program that Update installs and starts.
public static class MabelHUB
{
    public static void Main()
    {
        System.Console.WriteLine("MabelHUB started");
    }
}
