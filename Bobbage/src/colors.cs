/*
 * Holds the program's colour settings and the dialog that edits them. initialize fills a table of
 * 135 named colours and a table of 11 themes, then loads the saved theme (or, for "Custom", each
 * saved colour name) from the registry. Every colour is kept twice: as a name string, which is
 * what the combos and the registry use, and as a Color resolved through fromName. ask builds a
 * colorsPrompt, fills its combos and runs it modally; while it is open the *Changed handlers
 * preview each choice on the form, and afterwards ask copies the selections into the static
 * fields, saves them and notifies game and options. initialize must run before fromName, ask,
 * setColorCombo or useTheme, because those read the tables it creates.
 */
using System.Drawing;
using System.Windows.Forms;


namespace DalbeTro
{
//   Predefined colors adapted from Microsoft System.Drawing.Color Namespace
//
//   The colors may be used with the FromName method to create a Color structure 
//   with the full opacity (255) of the specified member.

   public struct colors
   {
      /// <summary>
      /// One row of the colour table: the display and registry spelling of a colour and the Color
      /// it resolves to.
      /// </summary>
      private struct colorTable
      {
              public string name;
              public Color value;
              public colorTable(string colorName,Color colorValue)
              {
                      name=colorName;
                      value=colorValue;
              }
      }
      /// <summary>
      /// Built by initialize and only read afterwards; fromName, ask and setColorCombo all fail on
      /// a null array if initialize has not run.
      /// </summary>
      private static colorTable[] allColors;

      /// <summary>
      /// Each colour is kept as a pair: the Color used for painting and the name used for combo
      /// selection and the registry. Every assignment in this struct sets both from the same name,
      /// so keep them in step. These starting values match the "Default" row of the theme table, so
      /// the program shows the Default theme when no theme is saved.
      /// </summary>
      public static Color back=Color.PaleGreen;
      public static string backName="PaleGreen";
      public static Color fore=Color.Black;
      public static string foreName="Black";
      public static Color buttonBack=Color.PaleTurquoise;
      public static string buttonBackName="PaleTurquoise";
      /// <summary>
      /// The *Default fields are never reassigned by this struct; ask uses the button ones to paint
      /// its Default button in the Default theme whatever theme is current.
      /// </summary>
      public static Color buttonBackDefault=Color.PaleTurquoise;
      public static Color buttonFore=Color.Black;
      public static string buttonForeName="Black";
      public static Color buttonForeDefault=Color.Black;
      public static Color buttonOutline=Color.Blue;
      public static string buttonOutlineName="Blue";
      public static Color buttonOutlineDefault=Color.Blue;
      public static Color dieBack=Color.Khaki;
      public static string dieBackName="Khaki";
      public static Color dieBackDefault=Color.Khaki;
      public static Color dieFore=Color.Black;
      public static string dieForeName="Black";
      public static Color dieForeDefault=Color.Black;

      /// <summary>
      /// Wrappers around the prompt's buttons, rebuilt on every call to ask; the button preview
      /// handlers recolour OKButton and cancelButton only.
      /// </summary>
      private static ttButton OKButton;
      private static ttButton defaultButton;
      private static ttButton cancelButton;
      /// <summary>
      /// The dialog currently being shown; the *Changed and *Clicked handlers all read it, so they
      /// work only between its creation and its disposal in ask.
      /// </summary>
      private static colorsPrompt myColorsPrompt;

      /// <summary>
      /// These two instances are never shown; they only supply the Label and CheckBox types that
      /// setFormBackColor and setFormForeColor compare against.
      /// </summary>
      private static Label labelControl=new Label();
      private static CheckBox checkBoxControl=new CheckBox();

      /// <summary>
      /// Set only by cancelClicked and reset at the start of ask, so any other way of closing the
      /// dialog counts as accepting it.
      /// </summary>
      private static bool cancel;

      /// <summary>
      /// Name of the active theme; themeChanged overwrites it while the dialog is open, so ask
      /// keeps the previous value to compare with and to restore on cancel.
      /// </summary>
      public static string theme="Default";

      /// <summary>
      /// One theme: its name and the seven colour names it applies, in the same order as the static
      /// colour fields.
      /// </summary>
      private struct themeTable
      {
              public string name;
              public string back;
              public string fore;
              public string buttonBack;
              public string buttonFore;
              public string buttonOutline;
              public string dieBack;
              public string dieFore;

              public themeTable(string nameValue,string backValue,string foreValue,string buttonBackValue,string buttonForeValue,string buttonOutlineValue,string dieBackValue,string dieForeValue)
              {
                      name=nameValue;
                      back=backValue;
                      fore=foreValue;
                      buttonBack=buttonBackValue;
                      buttonFore=buttonForeValue;
                      buttonOutline=buttonOutlineValue;
                      dieBack=dieBackValue;
                      dieFore=dieForeValue;
              }
      }

      private static themeTable[] themes;
   
      /// <summary>
      /// Linear, case-sensitive search of the colour table by the spelling stored there. A name not
      /// in the table, including "Custom" or "Firebrick" (the table spells it "FireBrick"), gives
      /// Color.White rather than an error.
      /// </summary>
      public static Color fromName(string colorName)
      {
              int a;
              for (a=0;a<=allColors.GetUpperBound(0);a++)
              {
                      if (colorName==allColors[a].name)
                      {
                              return allColors[a].value;
                      }
              }
              //colorName was not found
              return Color.White;
      }
     
      /// <summary>
      /// Rebuilds both tables and then loads the saved settings. With no "Theme" value saved, the
      /// colour fields keep whatever they hold, which at start-up is the Default theme.
      /// </summary>
      public static void initialize()
      {
              string registryValue;
              int colorCount=0;
              // The size must equal the number of rows added below: 135 rows fill indexes 0 to
              // 134, one more would overrun the array, and one fewer would leave a row with a null
              // name that fromName and the combo fill loops would still visit.
              allColors=new colorTable[135];
              allColors[colorCount++]=new colorTable("AliceBlue",Color.AliceBlue);
              allColors[colorCount++]=new colorTable("AntiqueWhite",Color.AntiqueWhite);
              allColors[colorCount++]=new colorTable("Aqua",Color.Aqua);
              allColors[colorCount++]=new colorTable("Aquamarine",Color.Aquamarine);
              allColors[colorCount++]=new colorTable("Azure",Color.Azure);
              allColors[colorCount++]=new colorTable("Beige",Color.Beige);
              allColors[colorCount++]=new colorTable("Bisque",Color.Bisque);
              allColors[colorCount++]=new colorTable("Black",Color.Black);
              allColors[colorCount++]=new colorTable("BlanchedAlmond",Color.BlanchedAlmond);
              allColors[colorCount++]=new colorTable("Blue",Color.Blue);
              allColors[colorCount++]=new colorTable("BlueViolet",Color.BlueViolet);
              allColors[colorCount++]=new colorTable("Brown",Color.Brown);
              allColors[colorCount++]=new colorTable("BurlyWood",Color.BurlyWood);
              allColors[colorCount++]=new colorTable("CadetBlue",Color.CadetBlue);
              allColors[colorCount++]=new colorTable("Chartreuse",Color.Chartreuse);
              allColors[colorCount++]=new colorTable("Chocolate",Color.Chocolate);
              allColors[colorCount++]=new colorTable("Coral",Color.Coral);
              allColors[colorCount++]=new colorTable("CornflowerBlue",Color.CornflowerBlue);
              allColors[colorCount++]=new colorTable("Cornsilk",Color.Cornsilk);
              allColors[colorCount++]=new colorTable("Crimson",Color.Crimson);
              allColors[colorCount++]=new colorTable("Cyan",Color.Cyan);
              allColors[colorCount++]=new colorTable("DarkBlue",Color.DarkBlue);
              allColors[colorCount++]=new colorTable("DarkCyan",Color.DarkCyan);
              allColors[colorCount++]=new colorTable("DarkGoldenrod",Color.DarkGoldenrod);
              allColors[colorCount++]=new colorTable("DarkGray",Color.DarkGray);
              allColors[colorCount++]=new colorTable("DarkGreen",Color.DarkGreen);
              allColors[colorCount++]=new colorTable("DarkKhaki",Color.DarkKhaki);
              allColors[colorCount++]=new colorTable("DarkMagenta",Color.DarkMagenta);
              allColors[colorCount++]=new colorTable("DarkOliveGreen",Color.DarkOliveGreen);
              allColors[colorCount++]=new colorTable("DarkOrange",Color.DarkOrange);
              allColors[colorCount++]=new colorTable("DarkOrchid",Color.DarkOrchid);
              allColors[colorCount++]=new colorTable("DarkRed",Color.DarkRed);
              allColors[colorCount++]=new colorTable("DarkSalmon",Color.DarkSalmon);
              allColors[colorCount++]=new colorTable("DarkSeaGreen",Color.DarkSeaGreen);
              allColors[colorCount++]=new colorTable("DarkSlateBlue",Color.DarkSlateBlue);
              allColors[colorCount++]=new colorTable("DarkSlateGray",Color.DarkSlateGray);
              allColors[colorCount++]=new colorTable("DarkTurquoise",Color.DarkTurquoise);
              allColors[colorCount++]=new colorTable("DarkViolet",Color.DarkViolet);
              allColors[colorCount++]=new colorTable("DeepPink",Color.DeepPink);
              allColors[colorCount++]=new colorTable("DeepSkyBlue",Color.DeepSkyBlue);
              allColors[colorCount++]=new colorTable("DimGray",Color.DimGray);
              allColors[colorCount++]=new colorTable("DodgerBlue",Color.DodgerBlue);
              // A few table spellings differ from the Color property names (FireBrick, GoldenRod,
              // HoneyDew); saved names and theme rows must use the table spelling or fromName
              // falls back to White.
              allColors[colorCount++]=new colorTable("FireBrick",Color.Firebrick);
              allColors[colorCount++]=new colorTable("FloralWhite",Color.FloralWhite);
              allColors[colorCount++]=new colorTable("ForestGreen",Color.ForestGreen);
              allColors[colorCount++]=new colorTable("Gainsboro",Color.Gainsboro);
              allColors[colorCount++]=new colorTable("GhostWhite",Color.GhostWhite);
              allColors[colorCount++]=new colorTable("Gold",Color.Gold);
              allColors[colorCount++]=new colorTable("GoldenRod",Color.Goldenrod);
              allColors[colorCount++]=new colorTable("Gray",Color.Gray);
              allColors[colorCount++]=new colorTable("Green",Color.Green);
              allColors[colorCount++]=new colorTable("GreenYellow",Color.GreenYellow);
              allColors[colorCount++]=new colorTable("HoneyDew",Color.Honeydew);
              allColors[colorCount++]=new colorTable("HotPink",Color.HotPink);
              allColors[colorCount++]=new colorTable("IndianRed",Color.IndianRed);
              allColors[colorCount++]=new colorTable("Indigo",Color.Indigo);
              allColors[colorCount++]=new colorTable("Ivory",Color.Ivory);
              allColors[colorCount++]=new colorTable("Khaki",Color.Khaki);
              allColors[colorCount++]=new colorTable("LawnGreen",Color.LawnGreen);
              allColors[colorCount++]=new colorTable("LemonChiffon",Color.LemonChiffon);
              allColors[colorCount++]=new colorTable("LightCoral",Color.LightCoral);
              allColors[colorCount++]=new colorTable("LightCyan",Color.LightCyan);
              allColors[colorCount++]=new colorTable("LightGoldenrodYellow",Color.LightGoldenrodYellow);
              allColors[colorCount++]=new colorTable("LightGray",Color.LightGray);
              allColors[colorCount++]=new colorTable("LightGreen",Color.LightGreen);
              allColors[colorCount++]=new colorTable("LightPink",Color.LightPink);
              allColors[colorCount++]=new colorTable("LightSalmon",Color.LightSalmon);
              allColors[colorCount++]=new colorTable("LightSkyBlue",Color.LightSkyBlue);
              allColors[colorCount++]=new colorTable("LightSlateGray",Color.LightSlateGray);
              allColors[colorCount++]=new colorTable("LightSteelBlue",Color.LightSteelBlue);
              allColors[colorCount++]=new colorTable("LightYellow",Color.LightYellow);
              allColors[colorCount++]=new colorTable("Lime",Color.Lime);
              allColors[colorCount++]=new colorTable("LimeGreen",Color.LimeGreen);
              allColors[colorCount++]=new colorTable("Linen",Color.Linen);
              allColors[colorCount++]=new colorTable("Magenta",Color.Magenta);
              allColors[colorCount++]=new colorTable("Maroon",Color.Maroon);
              allColors[colorCount++]=new colorTable("MediumAquamarine",Color.MediumAquamarine);
              allColors[colorCount++]=new colorTable("MediumBlue",Color.MediumBlue);
              allColors[colorCount++]=new colorTable("MediumOrchid",Color.MediumOrchid);
              allColors[colorCount++]=new colorTable("MediumPurple",Color.MediumPurple);
              allColors[colorCount++]=new colorTable("MediumSeaGreen",Color.MediumSeaGreen);
              allColors[colorCount++]=new colorTable("MediumSlateBlue",Color.MediumSlateBlue);
              allColors[colorCount++]=new colorTable("MediumSpringGreen",Color.MediumSpringGreen);
              allColors[colorCount++]=new colorTable("MediumTurquoise",Color.MediumTurquoise);
              allColors[colorCount++]=new colorTable("MediumVioletRed",Color.MediumVioletRed);
              allColors[colorCount++]=new colorTable("MidnightBlue",Color.MidnightBlue);
              allColors[colorCount++]=new colorTable("MintCream",Color.MintCream);
              allColors[colorCount++]=new colorTable("MistyRose",Color.MistyRose);
              allColors[colorCount++]=new colorTable("Moccasin",Color.Moccasin);
              allColors[colorCount++]=new colorTable("NavajoWhite",Color.NavajoWhite);
              allColors[colorCount++]=new colorTable("Navy",Color.Navy);
              allColors[colorCount++]=new colorTable("OldLace",Color.OldLace);
              allColors[colorCount++]=new colorTable("Olive",Color.Olive);
              allColors[colorCount++]=new colorTable("OliveDrab",Color.OliveDrab);
              allColors[colorCount++]=new colorTable("Orange",Color.Orange);
              allColors[colorCount++]=new colorTable("OrangeRed",Color.OrangeRed);
              allColors[colorCount++]=new colorTable("Orchid",Color.Orchid);
              allColors[colorCount++]=new colorTable("PaleGoldenrod",Color.PaleGoldenrod);
              allColors[colorCount++]=new colorTable("PaleGreen",Color.PaleGreen);
              allColors[colorCount++]=new colorTable("PaleTurquoise",Color.PaleTurquoise);
              allColors[colorCount++]=new colorTable("PaleVioletRed",Color.PaleVioletRed);
              allColors[colorCount++]=new colorTable("PapayaWhip",Color.PapayaWhip);
              allColors[colorCount++]=new colorTable("PeachPuff",Color.PeachPuff);
              allColors[colorCount++]=new colorTable("Peru",Color.Peru);
              allColors[colorCount++]=new colorTable("Pink",Color.Pink);
              allColors[colorCount++]=new colorTable("Plum",Color.Plum);
              allColors[colorCount++]=new colorTable("PowderBlue",Color.PowderBlue);
              allColors[colorCount++]=new colorTable("Purple",Color.Purple);
              allColors[colorCount++]=new colorTable("Red",Color.Red);
              allColors[colorCount++]=new colorTable("RosyBrown",Color.RosyBrown);
              allColors[colorCount++]=new colorTable("RoyalBlue",Color.RoyalBlue);
              allColors[colorCount++]=new colorTable("SaddleBrown",Color.SaddleBrown);
              allColors[colorCount++]=new colorTable("Salmon",Color.Salmon);
              allColors[colorCount++]=new colorTable("SandyBrown",Color.SandyBrown);
              allColors[colorCount++]=new colorTable("SeaGreen",Color.SeaGreen);
              allColors[colorCount++]=new colorTable("SeaShell",Color.SeaShell);
              allColors[colorCount++]=new colorTable("Sienna",Color.Sienna);
              allColors[colorCount++]=new colorTable("Silver",Color.Silver);
              allColors[colorCount++]=new colorTable("SkyBlue",Color.SkyBlue);
              allColors[colorCount++]=new colorTable("SlateBlue",Color.SlateBlue);
              allColors[colorCount++]=new colorTable("SlateGray",Color.SlateGray);
              allColors[colorCount++]=new colorTable("Snow",Color.Snow);
              allColors[colorCount++]=new colorTable("SpringGreen",Color.SpringGreen);
              allColors[colorCount++]=new colorTable("SteelBlue",Color.SteelBlue);
              allColors[colorCount++]=new colorTable("Tan",Color.Tan);
              allColors[colorCount++]=new colorTable("Teal",Color.Teal);
              allColors[colorCount++]=new colorTable("Thistle",Color.Thistle);
              allColors[colorCount++]=new colorTable("Tomato",Color.Tomato);
              allColors[colorCount++]=new colorTable("Turquoise",Color.Turquoise);
              allColors[colorCount++]=new colorTable("Violet",Color.Violet);
              allColors[colorCount++]=new colorTable("Wheat",Color.Wheat);
              allColors[colorCount++]=new colorTable("White",Color.White);
              allColors[colorCount++]=new colorTable("WhiteSmoke",Color.WhiteSmoke);
              allColors[colorCount++]=new colorTable("Yellow",Color.Yellow);
              allColors[colorCount++]=new colorTable("YellowGreen",Color.YellowGreen);

              // Eleven rows, numbered 0 to 10 by the same counter pattern; the array size must
              // match the row count. Each colour name in a row has to be spelled as in the colour
              // table.
              themes=new themeTable[11];
              colorCount=0;
              themes[colorCount++]=new themeTable("Default","PaleGreen","Black","PaleTurquoise","Black","Blue","Khaki","Black");
              themes[colorCount++]=new themeTable("Black","Black","White","Black","White","White","Gray","Black");
              themes[colorCount++]=new themeTable("Blues","Blue","Ivory","CornflowerBlue","DarkSlateBlue","Aqua","Aquamarine","Black");
              themes[colorCount++]=new themeTable("Fall","DarkGoldenrod","AntiqueWhite","FireBrick","DarkGreen","Crimson","DarkOrange","Black");
              themes[colorCount++]=new themeTable("Greens","LawnGreen","SeaGreen","DarkGreen","White","DarkGreen","DarkSeaGreen","Black");
              themes[colorCount++]=new themeTable("HotPink","HotPink","Ivory","Crimson","DarkRed","BlueViolet","AntiqueWhite","Black");
              themes[colorCount++]=new themeTable("Ocean","Aquamarine","DarkGreen","Chocolate","DarkBlue","Brown","CornflowerBlue","Black");
              themes[colorCount++]=new themeTable("Red","FireBrick","Beige","OrangeRed","DarkRed","Gold","Coral","Black");
              themes[colorCount++]=new themeTable("Spring","Yellow","Lime","Red","Yellow","DeepPink","LawnGreen","Black");
              themes[colorCount++]=new themeTable("White","White","Black","Black","White","Black","LightGray","Black");
              // The Custom row's colour fields are never read here, because useTheme and
              // themeChanged both handle "Custom" before looking up a row. The row exists so that
              // "Custom" is listed in the theme combo, which ask fills from this table.
              themes[colorCount++]=new themeTable("Custom","Custom","Custom","Custom","Custom","Custom","Custom","Custom");

              // Registry reads go through common.getRegValue; null means the value is absent.
              registryValue=common.getRegValue(common.dalbeTroRegistry,"Theme");
              if (registryValue!=null)
              {
                      theme=registryValue;
                      // A named theme is applied from its row. If the saved name matches no row,
                      // useTheme still stores it in theme but leaves every colour unchanged.
                      if (theme!="Custom")
                      {
                              useTheme(theme);
                      }
                      else
                      {
                              // For Custom, each of the seven colours is read separately; any that
                              // is absent keeps its current value, and any that is not in the
                              // colour table resolves to White while its name is kept as stored.
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"BackColor");
                              if (registryValue!=null)
                              {
                                      backName=registryValue;
                                      back=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"ForeColor");
                              if (registryValue!=null)
                              {
                                      foreName=registryValue;
                                      fore=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"ButtonBackColor");
                              if (registryValue!=null)
                              {
                                      buttonBackName=registryValue;
                                      buttonBack=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"ButtonForeColor");
                              if (registryValue!=null)
                              {
                                      buttonForeName=registryValue;
                                      buttonFore=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"ButtonOutlineColor");
                              if (registryValue!=null)
                              {
                                      buttonOutlineName=registryValue;
                                      buttonOutline=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"DieBackColor");
                              if (registryValue!=null)
                              {
                                      dieBackName=registryValue;
                                      dieBack=fromName(registryValue);
                              }
                              registryValue=common.getRegValue(common.dalbeTroRegistry,"DieForeColor");
                              if (registryValue!=null)
                              {
                                      dieForeName=registryValue;
                                      dieFore=fromName(registryValue);
                              }
                      }
              }
      }

      /// <summary>
      /// Runs the colour dialog modally and applies the result. The sender argument is not used.
      /// After the dialog closes, each combo is compared with the stored name. Only when something
      /// differs are the new values written to the registry and game.colorsChanged and
      /// options.colorsChanged called; a cancelled dialog changes nothing but restores theme.
      /// </summary>
      public static void ask(object sender)
      {
              int a;
              bool changesFound=false;
              string oldTheme;
              // Captured before the dialog opens because themeChanged writes theme as soon as the
              // selection moves.
              oldTheme=theme;
              cancel=false;

              myColorsPrompt=new colorsPrompt();

              OKButton=new ttButton(myColorsPrompt.okButton);
              OKButton.click+=new ttButton.clickEventHandler(OKClicked);
              // On the PDA platform the OK button is hidden, so the dialog is closed without
              // cancelClicked, which this method treats the same as OK.
              if (common.platform.PDA==true)
              {
                      OKButton.visible=false;
              }

              // The Default button always shows the Default colours, and no preview handler
              // changes it.
              defaultButton=new ttButton(myColorsPrompt.defaultButton);
              defaultButton.backColor=buttonBackDefault;
              defaultButton.foreColor=buttonForeDefault;
              defaultButton.outlineColor=buttonOutlineDefault;
              defaultButton.click+=new ttButton.clickEventHandler(defaultClicked);

              cancelButton=new ttButton(myColorsPrompt.cancelButton);
              cancelButton.click+=new ttButton.clickEventHandler(cancelClicked);

              // Theme names are added in table order, Default first and Custom last.
              for (a=0;a<=themes.GetUpperBound(0);a++)
              {
                      myColorsPrompt.themeCombo.Items.Add(themes[a].name);
              }

              // All seven colour combos get the full table, so any table name is a valid
              // SelectedItem for them.
              for (a=0;a<=allColors.GetUpperBound(0);a++)
              {
                      myColorsPrompt.backColorCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.foreColorCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.buttonBackCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.buttonForeCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.buttonOutlineCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.dieBackCombo.Items.Add(allColors[a].name);
                      myColorsPrompt.dieForeCombo.Items.Add(allColors[a].name);
              }

              // Only the Custom theme has its seven combos preset here from the stored names. For
              // a named theme they are not set in this method; themeChanged is what copies a theme
              // row into them.
              myColorsPrompt.themeCombo.SelectedItem=theme;
              if (theme=="Custom")
              {
                      myColorsPrompt.backColorCombo.SelectedItem=backName;
                      myColorsPrompt.foreColorCombo.SelectedItem=foreName;
                      myColorsPrompt.buttonBackCombo.SelectedItem=buttonBackName;
                      myColorsPrompt.buttonForeCombo.SelectedItem=buttonForeName;
                      myColorsPrompt.buttonOutlineCombo.SelectedItem=buttonOutlineName;
                      myColorsPrompt.dieBackCombo.SelectedItem=dieBackName;
                      myColorsPrompt.dieForeCombo.SelectedItem=dieForeName;
              }

              // Blocks until OKClicked, cancelClicked or another close of the form.
              myColorsPrompt.ShowDialog();

              if (cancel==false)
              {
                      // The comparison is with oldTheme because theme itself may already hold the
                      // new selection, set by themeChanged. Every comparison below calls
                      // SelectedItem.ToString(), so each combo must have a selection by now.
                      if (myColorsPrompt.themeCombo.SelectedItem.ToString()!=oldTheme)
                      {
                              changesFound=true;
                              theme=myColorsPrompt.themeCombo.SelectedItem.ToString();
                              // Applying the row first updates all seven name fields. For a named
                              // theme the combos show that same row, so the comparisons below then
                              // find no difference. Example: Default to Blues sets backName to
                              // "Blue", and the back combo also shows "Blue".
                              useTheme(theme);
                      }

                      // These comparisons matter mainly for Custom, where useTheme changes nothing
                      // and each combo's selection becomes the new name and colour.
                      if (myColorsPrompt.backColorCombo.SelectedItem.ToString()!=backName)
                      {
                              changesFound=true;
                              backName=myColorsPrompt.backColorCombo.SelectedItem.ToString();
                              back=fromName(backName);
                      }
                      if (myColorsPrompt.foreColorCombo.SelectedItem.ToString()!=foreName)
                      {
                              changesFound=true;
                              foreName=myColorsPrompt.foreColorCombo.SelectedItem.ToString();
                              fore=fromName(foreName);
                      }

                      if (myColorsPrompt.buttonBackCombo.SelectedItem.ToString()!=buttonBackName)
                      {
                              changesFound=true;
                              buttonBackName=myColorsPrompt.buttonBackCombo.SelectedItem.ToString();
                              buttonBack=fromName(buttonBackName);
                      }

                      if (myColorsPrompt.buttonForeCombo.SelectedItem.ToString()!=buttonForeName)
                      {
                              changesFound=true;
                              buttonForeName=myColorsPrompt.buttonForeCombo.SelectedItem.ToString();
                              buttonFore=fromName(buttonForeName);
                      }

                      if (myColorsPrompt.buttonOutlineCombo.SelectedItem.ToString()!=buttonOutlineName)
                      {
                              changesFound=true;
                              buttonOutlineName=myColorsPrompt.buttonOutlineCombo.SelectedItem.ToString();
                              buttonOutline=fromName(buttonOutlineName);
                      }

                      if (myColorsPrompt.dieBackCombo.SelectedItem.ToString()!=dieBackName)
                      {
                              changesFound=true;
                              dieBackName=myColorsPrompt.dieBackCombo.SelectedItem.ToString();
                              dieBack=fromName(dieBackName);
                      }

                      if (myColorsPrompt.dieForeCombo.SelectedItem.ToString()!=dieForeName)
                      {
                              changesFound=true;
                              dieForeName=myColorsPrompt.dieForeCombo.SelectedItem.ToString();
                              dieFore=fromName(dieForeName);
                      }

                      // changesFound is true when the theme or any one colour differs, so
                      // reopening and accepting without changes writes nothing and sends no
                      // notifications.
                      if (changesFound==true)
                      {
                              // The theme is always saved, but the seven colour names only for
                              // Custom. A named theme is rebuilt from its row by initialize, so
                              // earlier custom colours stay in the registry and are reused if
                              // Custom is chosen again.
                              common.setRegValue(common.dalbeTroRegistry,"Theme",theme);
                              if (theme=="Custom")
                              {
                                      common.setRegValue(common.dalbeTroRegistry,"BackColor",backName);
                                      common.setRegValue(common.dalbeTroRegistry,"ForeColor",foreName);
                                      common.setRegValue(common.dalbeTroRegistry,"ButtonBackColor",buttonBackName);
                                      common.setRegValue(common.dalbeTroRegistry,"ButtonForeColor",buttonForeName);
                                      common.setRegValue(common.dalbeTroRegistry,"ButtonOutlineColor",buttonOutlineName);
                                      common.setRegValue(common.dalbeTroRegistry,"DieBackColor",dieBackName);
                                      common.setRegValue(common.dalbeTroRegistry,"DieForeColor",dieForeName);
                              }
                              // Both notifications come after the static fields and the registry
                              // are updated, so the code they run reads the new values.
                              game.colorsChanged();
                              options.colorsChanged();
                      }
              }
              else
              {
                      // Undoes the change themeChanged may have made; the colour fields were not
                      // touched during the dialog, so only theme needs restoring.
                      theme=oldTheme;
              }
              // Disposed on both paths; the handlers must not run after this because they still
              // reference myColorsPrompt.
              myColorsPrompt.Dispose();
      }


      /// <summary>
      /// Previews the chosen background on the dialog form only; nothing is stored until ask
      /// finishes.
      /// </summary>
      public static void backColorChanged(object sender)
      {
              myColorsPrompt.BackColor=fromName(myColorsPrompt.backColorCombo.SelectedItem.ToString());
      }

      public static void foreColorChanged(object sender)
      {
              // setFormForeColor also recolours the die preview label, because it is a Label on
              // the form. Its die text colour is therefore kept and set again afterwards.
              Color dieText=myColorsPrompt.dieBackLabel.ForeColor;
              setFormForeColor(myColorsPrompt,fromName(myColorsPrompt.foreColorCombo.SelectedItem.ToString()));
              myColorsPrompt.dieBackLabel.ForeColor=dieText;
      }

      /// <summary>
      /// Button previews go to OK and Cancel only, so the Default button keeps showing the Default
      /// theme's colours.
      /// </summary>
      public static void buttonBackChanged(object sender)
      {
              OKButton.backColor=fromName(myColorsPrompt.buttonBackCombo.SelectedItem.ToString());
              cancelButton.backColor=OKButton.backColor;
      }

      public static void buttonForeChanged(object sender)
      {
              OKButton.foreColor=fromName(myColorsPrompt.buttonForeCombo.SelectedItem.ToString());
              cancelButton.foreColor=OKButton.foreColor;
      }

      public static void buttonOutlineChanged(object sender)
      {
              OKButton.outlineColor=fromName(myColorsPrompt.buttonOutlineCombo.SelectedItem.ToString());
              cancelButton.outlineColor=OKButton.outlineColor;
      }      

      /// <summary>
      /// The die label shows both die colours together: dieBackChanged sets its background and
      /// dieForeChanged its text.
      /// </summary>
      public static void dieBackChanged(object sender)
      {
              myColorsPrompt.dieBackLabel.BackColor=fromName(myColorsPrompt.dieBackCombo.SelectedItem.ToString());
      }

      public static void dieForeChanged(object sender)
      {
              myColorsPrompt.dieBackLabel.ForeColor=fromName(myColorsPrompt.dieForeCombo.SelectedItem.ToString());
      }  

      /// <summary>
      /// Runs while the dialog is open. For a named theme it loads that row into the seven colour
      /// combos and disables them. For Custom it enables them and keeps whatever they show, so
      /// editing starts from the previous theme's colours.
      /// </summary>
      public static void themeChanged(object sender)
      {
              int a;

              // Written straight to the static field, which is why ask saves oldTheme and restores
              // it on cancel.
              theme=myColorsPrompt.themeCombo.SelectedItem.ToString();

              if (theme=="Custom")
              {
                      myColorsPrompt.backColorCombo.Enabled=true;
                      myColorsPrompt.foreColorCombo.Enabled=true;
                      myColorsPrompt.buttonBackCombo.Enabled=true;
                      myColorsPrompt.buttonForeCombo.Enabled=true;
                      myColorsPrompt.buttonOutlineCombo.Enabled=true;
                      myColorsPrompt.dieBackCombo.Enabled=true;
                      myColorsPrompt.dieForeCombo.Enabled=true;
              }
              else
              {
                      // A name with no row leaves the combos unchanged and still enabled from
                      // before.
                      for (a=0;a<=themes.GetUpperBound(0);a++)
                      {
                              if (theme==themes[a].name)
                              {

                                      // Each SelectedItem assignment uses a table spelling, so the
                                      // matching combo entry is selected; the preview handlers,
                                      // when run for those selections, recolour the form to match.
                                      myColorsPrompt.backColorCombo.SelectedItem=themes[a].back;
                                      myColorsPrompt.backColorCombo.Enabled=false;
                                      myColorsPrompt.foreColorCombo.SelectedItem=themes[a].fore;
                                      myColorsPrompt.foreColorCombo.Enabled=false;
                                      myColorsPrompt.buttonBackCombo.SelectedItem=themes[a].buttonBack;
                                      myColorsPrompt.buttonBackCombo.Enabled=false;
                                      myColorsPrompt.buttonForeCombo.SelectedItem=themes[a].buttonFore;
                                      myColorsPrompt.buttonForeCombo.Enabled=false;
                                      myColorsPrompt.buttonOutlineCombo.SelectedItem=themes[a].buttonOutline;
                                      myColorsPrompt.buttonOutlineCombo.Enabled=false;
                                      myColorsPrompt.dieBackCombo.SelectedItem=themes[a].dieBack;
                                      myColorsPrompt.dieBackCombo.Enabled=false;
                                      myColorsPrompt.dieForeCombo.SelectedItem=themes[a].dieFore;
                                      myColorsPrompt.dieForeCombo.Enabled=false;
                                      break;
                              }
                      }
              }
      }

      /// <summary>
      /// Only closes the form; ask reads the combos after ShowDialog returns.
      /// </summary>
      public static void OKClicked(object sender)
      {
              myColorsPrompt.Close();
      }


      /// <summary>
      /// Only moves the theme selection to "Default"; themeChanged is what fills and locks the
      /// colour combos for it, and nothing is saved unless the dialog is then accepted.
      /// </summary>
      public static void defaultClicked(object sender)
      {
              myColorsPrompt.themeCombo.SelectedItem="Default";
      }

      /// <summary>
      /// The flag has to be set before Close, because ask checks it as soon as ShowDialog returns.
      /// </summary>
      public static void cancelClicked(object sender)
      {
              cancel=true;
              myColorsPrompt.Close();
      }

      /// <summary>
      /// Fills any combo with every table name and selects index 0, the first row, "AliceBlue". It
      /// appends without clearing, so calling it twice on one combo lists each name twice.
      /// </summary>
      public static void setColorCombo(ComboBox colorCombo)
      {
              int a;
              for (a=0;a<=allColors.GetUpperBound(0);a++)
              {
                      colorCombo.Items.Add(allColors[a].name);
              }
              colorCombo.SelectedIndex=0;
      }

      /// <summary>
      /// Recolours the form and its top-level Labels and CheckBoxes. Controls inside containers are
      /// not reached, because only parentForm.Controls is walked.
      /// </summary>
      public static void setFormBackColor(Form parentForm,Color backColor)
      {
              int a;
              parentForm.BackColor=backColor;
              for (a=0;a<parentForm.Controls.Count;a++)
              {
                      // An exact type match, so subclasses of Label or CheckBox are skipped by
                      // this test.
                      if (parentForm.Controls[a].GetType()==labelControl.GetType())
                      {
                              ((Label) parentForm.Controls[a]).BackColor=backColor;
                      }
                      if (parentForm.Controls[a].GetType()==checkBoxControl.GetType())
                      {
                              ((CheckBox) parentForm.Controls[a]).BackColor=backColor;
                      }
              }
      }

       /// <summary>
       /// Same walk as setFormBackColor, for text colour. foreColorChanged restores the die preview
       /// label afterwards, because that label is a Label on the form and is recoloured here too.
       /// </summary>
       public static void setFormForeColor(Form parentForm,Color foreColor)
       {
               int a;
               parentForm.ForeColor=foreColor;
               for (a=0;a<parentForm.Controls.Count;a++)
               {
                       if (parentForm.Controls[a].GetType()==labelControl.GetType())
                       {
                               ((Label) parentForm.Controls[a]).ForeColor=foreColor;
                       }
                       if (parentForm.Controls[a].GetType()==checkBoxControl.GetType())
                       {
                               ((CheckBox) parentForm.Controls[a]).ForeColor=foreColor;
                       }
               }
       }

       /// <summary>
       /// Applies a theme row to all seven name and Color pairs. Used at start-up and after the
       /// dialog.
       /// </summary>
       public static void useTheme(string themeName)
       {
               int a;
               // Set before the lookup, so theme takes the given name even when no row matches and
               // the colours stay as they were.
               theme=themeName;
               // Custom is skipped because its colours come from the registry or the dialog, not
               // from the table row.
               if (themeName!="Custom")
               {
                       for (a=0;a<=themes.GetUpperBound(0);a++)
                       {
                               if (themeName==themes[a].name)
                               {
                                       backName=themes[a].back;
                                       back=fromName(backName);
                                       foreName=themes[a].fore;
                                       fore=fromName(foreName);
                                       buttonBackName=themes[a].buttonBack;
                                       buttonBack=fromName(buttonBackName);
                                       buttonForeName=themes[a].buttonFore;
                                       buttonFore=fromName(buttonForeName);
                                       buttonOutlineName=themes[a].buttonOutline;
                                       buttonOutline=fromName(buttonOutlineName);
                                       dieBackName=themes[a].dieBack;
                                       dieBack=fromName(dieBackName);
                                       dieForeName=themes[a].dieFore;
                                       dieFore=fromName(dieForeName);
                                       break;
                               }
                       }
               }
       }


   }

} //end of namespace
