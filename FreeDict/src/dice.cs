/*
 * Declares a dice struct whose initialize method does nothing.
 */
namespace DalbeTro {
    public struct dice
    {
        public static void initialize() { }
    }
}
