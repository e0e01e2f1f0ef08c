/*
 * Holds the flag that game sets after reading definitions; its methods do nothing.
 */
namespace DalbeTro {
    public struct dictionary
    {

        public static bool definitionsFilePresent;



        public static void initialize() { }




        public static void openEditor()
        {
        }




        public static void update()
        {
        }







    }
}
