/*
 * Holds a trialVersion flag. Its ask and check methods do nothing.
 */
namespace DalbeTro {
    public struct registration
    {

        public static bool trialVersion;

        public static void ask() { }
        public static void check() { }
    }
}
