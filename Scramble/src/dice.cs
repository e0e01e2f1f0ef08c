/*
 * Declares a value type whose static initialize method does nothing.
 */
namespace DalbeTro {
    public struct dice {
        public static void initialize () {
        }
    }
}
