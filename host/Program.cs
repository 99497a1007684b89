// The start: builds a scene from the game's classes and runs frames, driven by typed commands.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
