/*
 * Decides whether the game runs in full or trial mode by reading stored owner names and
 * registration codes from the registry and comparing each code with a checksum computed from the
 * owner name. At startup check calls checkRegistration, which calls verify, and verify tries a
 * chain of per-product formulas through calcKey and calcKeyOld until one matches. ask shows the
 * registration dialog, whose handlers registerButton and trialButton save accepted codes and set
 * the shared static fields trialVersion, ownerName and regCode. productsRegistered counts
 * registered sibling products by calling checkRegistration repeatedly and restoring trialVersion
 * afterwards. During automatic checks verify may also switch common.platform between its PC-only
 * and PC-with-device settings.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DalbeTro
{
    /// <summary>
    /// Every member is static, so there is one shared state; whichever of checkRegistration or
    /// verify ran last decides what ownerName, regCode, trialVersion and wrongPlatform hold.
    /// </summary>
    struct registration
    {
        /// <summary>
        /// Created anew by each ask call; registerButton and trialButton read and close it, so they
        /// only work after ask has run.
        /// </summary>
        static public registrationForm myRegistrationForm;
        /// <summary>
        /// Prefix to which checkRegistration appends a product name to build the registry key it
        /// reads.
        /// </summary>
        static string registryBase = @"Software\DalbeTro\";
        /// <summary>
        /// Reset to false at the start of every verify call and then set to whether the suite-wide
        /// formula matched, so it reflects only the most recent verify that got past the input
        /// checks.
        /// </summary>
        static bool wordGamesRegistration = false;
        static string wordGamesRegistry = @"Software\DalbeTro\WordGames";
        static string wordGamesUpgradeRegistry = @"Software\DalbeTro\WordGamesUpgrade";
        static public string ownerName;
        static public string regCode;
        /// <summary>
        /// Set to false only when a code verifies or when productsRegistered reports enough
        /// registered products.
        /// </summary>
        static public bool trialVersion = true;
        /// <summary>
        /// Raised by checkTrialVersion on each game start and never reset here, so the limit holds
        /// for the whole run.
        /// </summary>
        static public int trialVersionGameCount = 0;
        /// <summary>
        /// Counts attempts in registerButton; starting at 1, the fifth failed attempt raises it to
        /// 6 and forces trial mode.
        /// </summary>
        static public int tries = 1;
        /// <summary>
        /// Passed by ref into calcKey through verify; set when a checksum matches but the product
        /// or platform test fails, and read by registerButton to pick its error message.
        /// </summary>
        static bool wrongPlatform = false;

        /// <summary>
        /// Ask user to enter Owner Name and Registration Code
        /// </summary>
        static public void ask()
        {
            // A new dialog each time, so nothing typed in an earlier session carries over.
            myRegistrationForm = new registrationForm();
            // The return value is unused; the call still runs checkRegistration for several names,
            // which overwrites ownerName and regCode (trialVersion is restored), and the non-PC
            // branch below then displays that ownerName.
            productsRegistered();
            if (common.platform.PC)
            {
                // On PC-only the user types the owner name; otherwise the name comes from the
                // connected device through ceRAPI and the field is filled, not left for typing.
                if (common.platform.PConly)
                {
                    myRegistrationForm.mainText.Text = "To use the full version of this game, you must enter your Owner Name and the " +
                    "corresponding Registration code you received with your purchase.  Otherwise, you " +
                    "may use this software in 'trial' mode, with limited capabilities.";
                    myRegistrationForm.subText.Text = "If you do not have a registration code or you wish to purchase a Palm/PocketPC version of this game, " +
                        "refer to the README.HTM file in the installation kit for instructions on where " +
                        "you can purchase a copy.";
                    myRegistrationForm.ownerNameValue.Enabled = true;
                }
                else
                {
                    myRegistrationForm.mainText.Text = "To use the full version of this game, you must enter the " +
                    "Registration code you received for your Pocket PC - while it is connected to " +
                    "your system with ActiveSync.  Otherwise, you " +
                    "may use this software in 'trial' mode, with limited capabilities.";
                    myRegistrationForm.subText.Text = "If you do not have a registration code or you wish to purchase a PC-only version of this game, " +
                        "refer to the README.HTM file in the installation kit for instructions on where " +
                        "you can purchase a copy.";
                    myRegistrationForm.ownerNameValue.Text = ceRAPI.getRegValue(@"ControlPanel\Owner", "Owner");
                }
            }
            else if (ownerName != null)
                myRegistrationForm.ownerNameValue.Text = ownerName;
            // The main window is disabled so it cannot be used while the modal dialog is up;
            // ShowDialog blocks until a handler closes the form, and only then is the window
            // enabled again and raised.
            common.gameMainWindow.Enabled = false;
            myRegistrationForm.ShowDialog();
            common.gameMainWindow.Enabled = true;
            common.gameMainWindow.BringToFront();
        }

        /// <summary>
        /// Computes a "registration code" (or key) based on the registrant's name, and some "secret" numbers which
        /// should yield a unique key for this product's number.  If trying to match key with Pocket PC (or other non-PC
        /// platform, the code will try all formulae for the actual platform rather than the one set for the PC, if not
        /// found).
        /// </summary>
        static private void calcKey(string name, bool plat, string ownerName, string gameName, int key1, int key2, int regCode, ref bool regOK, ref int platformKey, ref bool wrongPlatform)
        {
            // keyBase is added only at position 0 inside calcKeyValue. Names over 10 characters
            // contribute just their first and last 5 characters at positions 0–9; shorter names
            // contribute every character. Example: keyBase 100, 'A' (65) at position 0 gives 100 +
            // 0 + (65 & 15 = 1) = 101; then 'B' (66) at position 1 gives 202 + 50 + 2 = 254.
            int keyBase = key1 + key2;
            int total = 0;
            int i;

            // Give slightly higher weight to first and last 5 characters of the owner name ... in case their name
            // is "disguised" to only have the first and last letters of their name!

            if (ownerName.Length > 10)
            {
                for (i = 0; i < 5; i++)
                    total = calcKeyValue(keyBase, total, i, ownerName[i]);
                int j = 5;
                for (i = (ownerName.Length - 5); i < ownerName.Length; i++)
                    total = calcKeyValue(keyBase, total, j++, ownerName[i]);
            }
            else
                for (i = 0; i < ownerName.Length; i++)
                    total = calcKeyValue(keyBase, total, i, ownerName[i]);
            // Only the final sum is reduced below 65536, so the loops accumulate unreduced values;
            // at most 10 characters are ever used.
            total = truncate(total);
            const string productCode = "WordGames";
            if (total == regCode)
            {
                // A checksum match counts only when the name passed in equals gameName or is the
                // suite-wide name, and plat is true. Any other match flags wrongPlatform instead,
                // which lets registerButton report a code meant for another product or platform.
                if ((gameName == name || name == productCode) && plat)
                {
                    regOK = true;
                }
                else
                    wrongPlatform = true;
            }
            // Reports the checksum through platformKey only for the running game; verify passes a
            // scratch variable here and does not read it.
            if (gameName == common.gameName)
                if ((gameName == name || name == productCode) && plat)
                    platformKey = total;
        }

        /// <summary>
        /// Shifts the running value left by one, adds half of it and the low four bits of the
        /// character, so characters that differ only above those bits contribute equally; keyBase
        /// is added only when i is 0.
        /// </summary>
        static private int calcKeyValue(int keyBase, int key, int i, int c)
        {
            int value = (i == 0) ? keyBase : 0;
            value = value + ((key << 1) + key / 2 + (c & 15));
            return value;
        }

        /// <summary>
        /// Computes a "registration code" (or key) based on the registrant's name and code, and some "secret" numbers which
        /// should yield a unique key for this product's number. (old version)
        /// </summary>
        static private void calcKeyOld(string name, bool plat, string ownerName, string gameName, int key1, int key2, int regCode, ref bool regOK, ref int platformKey, ref bool wrongPlatform)
        {
            // Older formula: the key pair seeds the total, and each character adds c*(1+position)
            // - c/2, truncated after every step. Example: from 0, 'A' at position 0 gives 65 - 32
            // = 33; 'B' at position 1 then gives 33 + 132 - 33 = 132.
            int total = key1 + key2;
            int i;

            // Give slightly higher weight to first and last 5 characters of the owner name ... in case their name
            // is "disguised" to only have the first and last letters of their name!

            if (ownerName.Length > 10)
            {
                for (i = 0; i < 5; i++)
                    total = truncate(total + ownerName[i] * (1 + i) - ownerName[i] / 2);
                int j = 5;
                for (i = (ownerName.Length - 5); i < ownerName.Length; i++)
                    total = truncate(total + ownerName[i] * (1 + j++) - ownerName[i] / 2);
            }
            else
                for (i = 0; i < ownerName.Length; i++)
                    total = truncate(total + ownerName[i] * (1 + i) - ownerName[i] / 2);
            // Same acceptance rule as calcKey: the product name must match or be the suite-wide
            // name, plat must be true, and a bare checksum match sets wrongPlatform.
            const string productCode = "WordGames";
            if (total == regCode)
            {
                if ((gameName == name || name == productCode) && plat)
                {
                    regOK = true;
                }
                else
                    wrongPlatform = true;
            }
            if (gameName == common.gameName)
                if ((gameName == name || name == productCode) && plat)
                    platformKey = total;
        }

        static public void check()
        {
            // The suite-wide key is checked first; the game's own key is read only if that leaves
            // the game in trial mode.
            checkRegistration("WordGames");
            if (trialVersion)
            {
                checkRegistration(common.gameName);
                // Set by the verify inside the checkRegistration call above when the game's stored
                // code matched the suite-wide formula, so the code is also written under the suite
                // key.
                if (wordGamesRegistration)
                    moveRegistrationToWordGames();
                if (trialVersion)
                {
                    // Two or more registered products, or one product plus the upgrade (which
                    // productsRegistered counts as all four), end trial mode.
                    if (productsRegistered() >= 2)
                        trialVersion = false;
                }
            }
        }

        /// <summary>
        /// Check the registry and see if the program has been registered.  Read in all the values if it is.
        /// Also determine if this is a trial version or not.
        /// </summary>
        static private void checkRegistration(string gameName)
        {
            // Each product has its own subkey under registryBase.
            String registryKey = registryBase + gameName;
            if (common.platform.PC)
            {
                // On PC the owner name is stored encrypted under the product key; a missing value
                // means trial mode and an early return that leaves regCode as it was.
                ownerName = common.getRegValue(registryKey, "Owner");
                if (ownerName == null)
                {
                    trialVersion = true;
                    return;
                }
                ownerName = system.decryptOwnerName(ownerName);
            }
            else
            {
                // Off PC the owner name always comes from the device's control panel setting, not
                // from the product key.
                ownerName = common.getRegValue(@"ControlPanel\Owner", "Owner");
                if (ownerName == null)
                {
                    MessageBox.Show("No Owner Name found, please set the Name field in the Owner Information settings.");
                    trialVersion = true;
                    return;
                }
            }
            ownerName = ownerName.Trim();
            // The code is checked with automaticCheck true, so verify may leave common.platform
            // switched to PC-only if only the PC-only formula matched.
            regCode = common.getRegValue(registryKey, "RegCode");
            if (regCode != null)
                if (verify(ownerName, gameName, regCode, true))
                {
                    trialVersion = false;
                }
                else
                {
                    trialVersion = true;
                }
            else
            {
                trialVersion = true;
            }
        }

        /// <summary>
        /// Program closing, a trial version is reminded that they're trying out a trial version.  This is
        /// also a good time to free up memory, too.
        /// </summary>
        static public void closing()
        {
            // Only trial mode shows the reminder and reseeds; a full version leaves the generator
            // alone.
            if (trialVersion)
            {
                MessageBox.Show("Trial mode activated.  In trial mode, you are limited to playing only two games " +
                    "- the same two games every time " + common.gameName + " is run.  Plus, any changes you make to the " +
                    "dictionary cannot be saved when you exit.");
                regCode = null;
                // The fixed seed makes any later draws from common.randomNumber follow the same
                // sequence on every run.
                common.randomNumber = new Random(1234);
            }
        }

        /// <summary>
        /// Check to see if a trial version is trying to play more than 2 games ... if so, then block the
        /// user from playing any more games!
        /// </summary>
        /// <returns></returns>
        static public bool checkTrialVersion()
        {
            // Pre-increment: the first two calls see 1 and 2 and pass, the third sees 3 and is
            // refused, and every later call is refused too. A full version never touches the
            // counter.
            if (trialVersion)
                if (++trialVersionGameCount > 2)
                {
                    MessageBox.Show("The trial version of " + common.gameName + " is limited to only 2 games.  " +
                        "To play the full version, please purchase a copy.");
                    return false;
                }
            return true;
        }

        /// <summary>
        /// As part of registration for this game, make sure registration is saved under the WordGames
        /// registry entry instead of the one for this specific game.
        /// </summary>
        static private void moveRegistrationToWordGames()
        {
            // Only called from check when wordGamesRegistration is set, so in that path the key is
            // the suite-wide one.
            String registryKey =
                (wordGamesRegistration ? wordGamesRegistry : common.gameRegistry);
            common.setRegValue(registryKey, "RegCode", regCode);
            // The owner name is written only on PC, since other platforms read it from the device
            // setting.
            if (common.platform.PC)
                common.setRegValue(registryKey, "Owner", system.encryptOwnerName(ownerName));
        }

        // Form Handlers follow ...

        static public void registerButton()
        {
            // A PC-only user must type a name; the length is tested before trimming.
            if (common.platform.PConly)
            {
                if (myRegistrationForm.ownerNameValue.Text.Length == 0)
                {
                    MessageBox.Show("You must enter an Owner Name");
                    return;
                }
                ownerName = myRegistrationForm.ownerNameValue.Text.Trim();
            }
            if (common.platform.PC)
            {
                // With a device attached the name comes first from the stored game key
                // (decrypted), then from the device itself; if neither exists the handler returns
                // without using up an attempt.
                if (common.platform.PCwithPDA)
                {
                    ownerName = common.getRegValue(common.gameRegistry, "Owner");
                    if (ownerName == null)
                        ownerName = "";
                    if (ownerName != "")
                    {
                        ownerName = ownerName.Trim();
                        ownerName = system.decryptOwnerName(ownerName);
                        myRegistrationForm.ownerNameValue.Text = ownerName;
                    }
                    else
                    {
                        ownerName = ceRAPI.getRegValue(@"ControlPanel\Owner", "Owner");
                        if (ownerName == null)
                            ownerName = "";
                        if (ownerName != "")
                            ownerName = ownerName.Trim();
                        myRegistrationForm.ownerNameValue.Text = ownerName;
                        if (ownerName.Length == 0)
                        {
                            MessageBox.Show("Unable to verify PocketPC device, please connect it and hit OK.");
                            return;
                        }
                    }
                    // Shows the label and locks the field so the device-derived name cannot be
                    // edited.
                    myRegistrationForm.ownerNameLabel.Visible = true;
                    myRegistrationForm.ownerNameValue.Enabled = false;
                }
            }
            else
            {
                // Off PC an empty or missing owner setting cannot be registered, so the handler
                // falls back to trial mode and closes the dialog.
                ownerName = common.getRegValue(@"ControlPanel\Owner", "Owner");
                if (ownerName == null)
                {
                    MessageBox.Show("Please set the Name field in the Owner Information settings.  Activating trial mode.");
                    trialButton();
                    return;
                }
                ownerName = ownerName.Trim();
                if (ownerName.Length == 0)
                {
                    MessageBox.Show("Please set the Name field in the Owner Information settings.  Activating trial mode.");
                    trialButton();
                    return;
                }
                myRegistrationForm.ownerNameValue.Text = ownerName;
            }
            regCode = myRegistrationForm.regCode.Text.Trim();
            // An upgrade code is tried first; only if it fails is the code tried as a code for the
            // running game.
            if (verify(ownerName, "WordGamesUpgrade", regCode.ToString(), false))
            {
                common.setRegValue(wordGamesUpgradeRegistry, "RegCode", regCode);
                if (common.platform.PC)
                    common.setRegValue(wordGamesUpgradeRegistry, "Owner", system.encryptOwnerName(ownerName));
                // Counted after the upgrade code is saved, so one registered product plus the
                // upgrade gives four here.
                if (productsRegistered() > 1)
                {
                    MessageBox.Show("DalbeTro Word Games registration completed.  Full version of all Word Games activated - Bobbage, Bobble, Bobzee and Scramble.");
                    trialVersion = false;
                    myRegistrationForm.Close();
                    common.randomNumber = new Random();
                    return;
                }
                else
                {
                    MessageBox.Show("Registration of Word Games Upgrade completed, however, you must " +
                        "enter a valid Registration Code for Bobbage, Bobble, Bobzee or Scramble to activate " +
                        "the upgrade.");
                    trialVersion = true;
                    // Offsets the increment after the if/else, so entering a valid upgrade code
                    // does not use up one of the attempts.
                    tries--;
                }
            }
            else
            {
                // This verify call sets wordGamesRegistration, which chooses the registry key the
                // code is saved under.
                if (verify(ownerName, common.gameName, regCode.ToString(), false))
                {
                    String registryKey =
                        (wordGamesRegistration ? wordGamesRegistry : common.gameRegistry);
                    common.setRegValue(registryKey, "RegCode", regCode);
                    if (common.platform.PC)
                        common.setRegValue(registryKey, "Owner", system.encryptOwnerName(ownerName));
                    if (productsRegistered() > 1)
                        MessageBox.Show("DalbeTro Word Games registration completed.  Full version " +
                            "of all Word Games activated - Bobbage, Bobble, Bobzee and Scramble.");
                    else
                        MessageBox.Show("Registration completed.  Full version of " + common.gameName + " activated.");
                    trialVersion = false;
                    myRegistrationForm.Close();
                    // An unseeded generator replaces the fixed-seed one, so full-version games
                    // vary between runs.
                    common.randomNumber = new Random();
                    return;
                }
                else
                {
                    string reason = "";
                    // Holds whatever the last verify that reached the key checks left; a set flag
                    // means some formula matched this name but for another product or platform.
                    if (wrongPlatform)
                    {
                        string otherProduct;
                        if (common.platform.PConly)
                            otherProduct = common.gameName + " for PC";
                        else
                            otherProduct = common.gameName + " for PocketPC";
                        MessageBox.Show("You have entered a registration code for a different DalbeTro product.  You need " +
                            "a valid registration code to unlock " + otherProduct + ".");
                        reason = "Wrong product - " + otherProduct;
                    }
                    else
                    {
                        if (common.platform.PC)
                        {
                            if (common.platform.PConly)
                                MessageBox.Show("Registration code did not validate with your owner name.  Please enter a valid code.");
                            else
                                MessageBox.Show("Registration code did not validate with your PocketPC.  Please enter a valid code.");
                        }
                        else
                            MessageBox.Show("Registration code did not validate.  Please re-enter the code.");
                        reason = "Didn't validate";
                    }
                    // Each failure rewrites the log file in the game folder with the game name,
                    // the quoted owner name, the code and the reason.
                    TextWriter writer = new StreamWriter(Path.Combine(common.gameFolder, "registration.log"));
                    writer.WriteLine(common.gameName);
                    writer.WriteLine("'" + ownerName + "'");
                    writer.WriteLine(regCode.ToString());
                    writer.WriteLine(reason);
                    writer.Close();
                }
            }
            tries++;
            // After the fifth failure the dialog closes in trial mode; otherwise the code box is
            // cleared and focused for another try.
            if (tries > 5)
            {
                MessageBox.Show("Registration failed.  Trial version activated.");
                trialButton();
                return;
            }
            myRegistrationForm.regCode.Text = "";
            myRegistrationForm.regCode.Focus();
        }

        static public int productsRegistered()
        {
            // The list's upper bound is 3, so the full count reported is 4.
            string[] productsToVerify = { "Bobbage", "Bobble", "Bobzee", "Scramble" };
            // checkRegistration overwrites trialVersion on every path, so the caller's value is
            // saved here and restored on both returns.
            bool saveTrialVersion = trialVersion;
            checkRegistration("WordGames");
            if (!trialVersion)
            {
                trialVersion = saveTrialVersion;
                // A valid suite-wide registration counts as all products.
                return productsToVerify.GetUpperBound(0) + 1;
            }
            int count = 0;
            trialVersion = true;
            for (int i = 0; i <= productsToVerify.GetUpperBound(0); i++)
            {
                // Each product that verifies adds one; ownerName, regCode, wordGamesRegistration
                // and possibly common.platform are left from the last check.
                checkRegistration(productsToVerify[i]);
                if (!trialVersion)
                {
                    count++;
                    trialVersion = true;
                }
            }
            if (count == 1)
            {
                // The upgrade only counts together with exactly one registered product, turning 1
                // into 4; with zero, or two or more, it is not read.
                checkRegistration("WordGamesUpgrade");
                if (!trialVersion)
                    count = productsToVerify.GetUpperBound(0) + 1;
            }
            trialVersion = saveTrialVersion;
            return count;
        }

        static public void trialButton()
        {
            // Closing the form ends the ShowDialog call in ask.
            trialVersion = true;
            regCode = "";
            myRegistrationForm.Close();
        }

        static private int truncate(int num)
        {
            // C# remainder keeps the sign of the dividend, e.g. 70000 gives 4464 and a negative
            // input stays negative.
            return (num % 65536);
        }

        /// <summary>
        /// Verify a registration code and return true/false if it is correct or not
        /// </summary>
        static private bool verify(string ownerName, string gameName, string regCodeValue, bool automaticCheck)
        {
            int regCode;

            // Lowercased only for comparison with a fixed list of refused names; ownerName itself
            // is passed on unchanged.
            string probablyEmail = ownerName.ToLower();
            wordGamesRegistration = false;
            // The code must be 1 to 9 ASCII digits, so Int32.Parse below never overflows: the
            // largest value, 999999999, is under Int32.MaxValue.
            if (regCodeValue.Length == 0)
                return false;
            if (regCodeValue.Length > 9)
                return false;
            int i;
            for (i = 0; i < regCodeValue.Length; i++)
                if (regCodeValue[i] < '0' || regCodeValue[i] > '9')
                    return false;
            regCode = Int32.Parse(regCodeValue);
            // One fixed value is accepted on any PC platform before the range and name checks;
            // this return skips the regCode update at the end and leaves wordGamesRegistration
            // false.
            const int specialCode = 456321789;
            if (regCode == specialCode && common.platform.PC)
                return true;
            // Every checksum is reduced below 65536, so larger codes cannot match any formula.
            if (regCode > 65535) return false;
            // Owner names on this fixed list, or any name starting and ending with the listed
            // fragments, are refused with a message whatever the code.
            if (probablyEmail == @"nightowl" ||
                probablyEmail == @"jane roe" ||
                probablyEmail == @"john doe" ||
                probablyEmail == @"mary major" ||
                probablyEmail == @"richard q. miles" ||
                (probablyEmail.StartsWith("jan") && probablyEmail.EndsWith("roe")))     // Pirates
            {
                MessageBox.Show("This game will not unlock with your Owner Name.  Contact wordgames@support.example for assistance.");
                return false;
            }
            // Receives platformKey from calcKey and is not read afterwards.
            int temp = 0;
            bool regOK = false;
            wrongPlatform = false;
            const string productCode = "WordGames";
            // New style registration codes ... try with new calculation
            if (gameName != "WordGamesUpgrade")
            {
                // Each product is tried in pairs: first with plat set to !PConly and one key pair,
                // which can only succeed on platforms other than PC-only, then with plat set to
                // PConly and another pair, which only succeeds on PC-only.
                calcKey(productCode, !common.platform.PConly, ownerName, gameName, 4321, 1234, regCode, ref regOK, ref temp, ref wrongPlatform);

                // On an automatic check with a device platform, the platform is switched to
                // PC-only for the second formula; it stays switched if that formula matches and is
                // restored otherwise. On a PC-with-device manual check the second call gets plat
                // false and cannot succeed.
                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey(productCode, common.platform.PConly, ownerName, gameName, 321, 1230, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey(productCode, common.platform.PConly, ownerName, gameName, 321, 1230, regCode, ref regOK, ref temp, ref wrongPlatform);
                // True only when a suite-wide formula matched, since name is the suite-wide name
                // in both calls above.
                wordGamesRegistration = regOK;

            }
            else
            {
                // Upgrade codes use their own key pairs and return at once, skipping the
                // per-product formulas, the old formulas and the regCode update.
                calcKey("WordGamesUpgrade", !common.platform.PConly, ownerName, gameName, 8383, 2007, regCode, ref regOK, ref temp, ref wrongPlatform);
                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("WordGamesUpgrade", common.platform.PConly, ownerName, gameName, 1104, 3956, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("WordGamesUpgrade", common.platform.PConly, ownerName, gameName, 1104, 3956, regCode, ref regOK, ref temp, ref wrongPlatform);
                return regOK;
            }
            if (!regOK)
            {
                // From here each formula passes a product name, so a match is accepted only when
                // gameName is that same product; a match for any other gameName sets
                // wrongPlatform.
                calcKey("Bobble", !common.platform.PConly, ownerName, gameName, 2233, 2500, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("Bobble", common.platform.PConly, ownerName, gameName, 3322, 25, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("Bobble", common.platform.PConly, ownerName, gameName, 3322, 25, regCode, ref regOK, ref temp, ref wrongPlatform);

            }
            if (!regOK)
            {

                calcKey("Bobbage", !common.platform.PConly, ownerName, gameName, 1144, 19, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("Bobbage", common.platform.PConly, ownerName, gameName, 4411, 1900, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("Bobbage", common.platform.PConly, ownerName, gameName, 4411, 1900, regCode, ref regOK, ref temp, ref wrongPlatform);
            }
            if (!regOK)
            {
                calcKey("Hangman", !common.platform.PConly, ownerName, gameName, 2356, 531, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("Hangman", common.platform.PConly, ownerName, gameName, 3150, 653, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("Hangman", common.platform.PConly, ownerName, gameName, 3150, 653, regCode, ref regOK, ref temp, ref wrongPlatform);
            }
            if (!regOK)
            {
                calcKey("Bobzee", !common.platform.PConly, ownerName, gameName, 2536, 135, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("Bobzee", common.platform.PConly, ownerName, gameName, 1350, 653, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("Bobzee", common.platform.PConly, ownerName, gameName, 1350, 653, regCode, ref regOK, ref temp, ref wrongPlatform);
            }
            if (!regOK)
            {
                calcKey("Scramble", !common.platform.PConly, ownerName, gameName, 2626, 475, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKey("Scramble", common.platform.PConly, ownerName, gameName, 4310, 269, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKey("Scramble", common.platform.PConly, ownerName, gameName, 4310, 269, regCode, ref regOK, ref temp, ref wrongPlatform);
            }
            // Old style registration codes ... try with old calculation

            if (!regOK)
            {
                // Old-style formulas are tried last and use calcKeyOld's per-step truncation.
                calcKeyOld("Bobble", !common.platform.PConly, ownerName, gameName, 5999, 544, regCode, ref regOK, ref temp, ref wrongPlatform);

                if (automaticCheck && common.platform.PCwithPDA && !regOK)
                {
                    common.platform = new platforms(platforms.types.PConly);
                    calcKeyOld("Bobble", common.platform.PConly, ownerName, gameName, 6332, 11732, regCode, ref regOK, ref temp, ref wrongPlatform);
                    if (!regOK)
                        common.platform = new platforms(platforms.types.PCwithPDA);
                }
                else
                    calcKeyOld("Bobble", common.platform.PConly, ownerName, gameName, 6332, 11732, regCode, ref regOK, ref temp, ref wrongPlatform);
                if (!regOK)
                {
                    calcKeyOld("Bobbage", common.platform.PConly, ownerName, gameName, 26332, 11739, regCode, ref regOK, ref temp, ref wrongPlatform);

                    if (automaticCheck && common.platform.PCwithPDA && !regOK)
                    {
                        common.platform = new platforms(platforms.types.PConly);
                        calcKeyOld("Bobbage", !common.platform.PConly, ownerName, gameName, 13999, 547, regCode, ref regOK, ref temp, ref wrongPlatform);
                        if (!regOK)
                            common.platform = new platforms(platforms.types.PCwithPDA);
                    }
                    else
                        calcKeyOld("Bobbage", !common.platform.PConly, ownerName, gameName, 13999, 547, regCode, ref regOK, ref temp, ref wrongPlatform);
                }
                // An old-style match is reported with a message and then turned into a failure, so
                // old codes never register.
                if (regOK)
                {
                    MessageBox.Show("You are using a Registration Code for an older version of DalbeTro's games.  " +
                        "Go to www.wordgames.example/upgrade for information on upgrading your license to play the full version " +
                        "of this game.");
                    regOK = false;
                }
            }
            // Only codes for the running game or the suite are stored in the shared field;
            // converting the parsed int drops leading zeros, e.g. "00123" is stored as "123".
            if (regOK)
                if (gameName == common.gameName || gameName == "WordGames")
                    registration.regCode = regCode.ToString();
            return regOK;
        }
    }
}
