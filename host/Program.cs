// The start: does the engine's part at launch (see README). Filled in by the host issue.
public static class Program
{
    public static void Main(string[] args) { }
}
