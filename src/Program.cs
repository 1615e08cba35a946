namespace Zombies
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (ZombiesMain game = new ZombiesMain())
            {
                game.Run();
            }
        }
    }
#endif
}
