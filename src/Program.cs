namespace XNACS1Lib_Start  // This Main is the entry to the game app
{
#if WINDOWS || LINUX || MONOMAC
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
#endif
}
