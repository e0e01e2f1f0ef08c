// Test helper shared by the games' tests (FreeDict has no games, registration or trial).
using System;
using Microsoft.Win32;

namespace DalbeTro.Tests
{
    static class Game
    {
        /// <summary>What a new process of the game starts with: no settings kept, no game, no trial game counted.</summary>
        public static void fresh()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalbeTro", false);
            common.gameRunning = false;
            registration.trialVersionGameCount = 0;
        }

        /// <summary>Starts the game as a trial copy: its registration screen is answered with Trial.</summary>
        public static void runAsTrial(Action<mainWindow> job)
        {
            Program.run(job, () => Ui.when(f => f is registrationForm, f => ((registrationForm)f).trialButton.click()));
        }
    }
}
