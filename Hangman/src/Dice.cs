using Microsoft.WindowsCE.Forms;

#if COMMON
#else
namespace DalbeTro
  {
  #endif
  
  
  public struct dice
    {
    public static int[] letterScores = new int[] { 1, 4, 4, 3, 1, 4, 4, 3, 2, 6, 5, 2, 3, 2, 1, 4, 7, 2, 2, 2, 3, 4, 4, 8, 4, 10 };
    
    public static void initialize()
      {
      }
    //------------------------------
    
    public static int letterScore(char letter)
      {
      return letterScores[letter - 'A'];
      }
    }
#if COMMON
  #else
  }
#endif
