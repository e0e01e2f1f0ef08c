/*
 * Holds a dictionary name and a sound switch that is on by default. Its methods do nothing.
 */
namespace DalbeTro {
    public struct options
    {
        public static string dictionaryName = "dictionary";
        public static bool playSounds = true;
        public static void ask() { }

        public static void colorsChanged() { }
        public static void initialize() { }

    }
}
