using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

#if COMMON
  #else
namespace DalbeTro
{
#endif

internal struct results
  {
  public static ttButton[] badLetters = null;              // 6 bad letter labels for the results display
  private static int currentWord;
  private static int currentPlayer;
  private static ttButton defineButton = null;
  private static ttButton highScoresButton = null;
  public static ttButton[] letters = null;                 // word length number of letter labels for the results gameBoard display
  private static resultsForm myResultsForm = null;
  private static ttButton newGameButton = null;
  private static ttButton okButton = null;
  private static ttButton replayButton = null;
  private static bool startNewGame;
  public static statistics stats;
  private static Label winningPlayer = null;

  public static void activated()
    {
    common.gameMainWindow.Visible = false;
    }
  //--------------------------------

  private static void badLettersClick(object sender)
    {
    int ss;

    for( ss = 0; ss <= badLetters.GetUpperBound(0); ss++ )
      {
      if( sender == badLetters[ss] )
        break;
      }
    if( ss > badLetters.GetUpperBound(0) )
      return;
    myResultsForm.letterScore.Text = "";
    char letter = game.player[currentPlayer].badLetters[currentWord][ss];
    if( letter != ' ' && options.scoring == options.scoringTypes.letters )
      {
      int score = dice.letterScore(letter);
      myResultsForm.letterScore.Text = "Letter penalty = " + score.ToString();
      }
    }
  //------------------------------

  public static void boardScrollBarChanged()
    {
    currentWord = myResultsForm.boardScrollBar.Value;
    displayBoard();
    }
  //------------------------------------

  static void calculateOverallStats(int listNum, out int bestScore, out int averageScore, out int worstScore)
    {
    int ii, numScores = 0, score, low, high;
    int total;

    low = 999999999;
    high = -1;
    total = 0;
    for( ii = 0; ii <= stats.lastScores.GetUpperBound(0); ii++ )      // Just width=1 listNum=0 right now
      {
      score = stats.lastScores[ii, listNum];
      if( score >= 0 )
        {
        numScores++;
        low = Math.Min(low, score);
        high = Math.Max(high, score);
        total += score;
        }
      }
    if( numScores == 0 )
      {
      bestScore = 0;
      averageScore = 0;
      worstScore = 0;
      }
    else
      {
      bestScore = high;
      averageScore = total / numScores;
      worstScore = low;
      }
    }
  //---------------------------------

  private static void defineClick(object sender)
    {
    if( dictionary.definitionsFilePresent )
      wordNet.displayDefinition(game.player[currentPlayer].words[currentWord].ToLower(), myResultsForm);
    else
      MessageBox.Show("Word definitions file is not present.  Download the definitions from www.gamesvendor.example/wordgames or the web site where you purchased the game.");
    }
  //---------------------------

  static void displayBoard()
    {
    drawGameBoard
      (
      game.player[currentPlayer].words[currentWord],
      game.player[currentPlayer].guessedLetters[currentWord],
      game.player[currentPlayer].badLetters[currentWord]);

    myResultsForm.wordScore.Text = "Word " + (currentWord + 1).ToString() + " Score = " + game.player[currentPlayer].wordScores[currentWord].ToString();

    myResultsForm.boardScrollBar.Top = myResultsForm.gameBoard.Top;
    myResultsForm.boardScrollBar.Height = myResultsForm.gameBoard.Height;
    myResultsForm.boardScrollBar.Left = myResultsForm.gameBoard.Left + myResultsForm.gameBoard.Width;
    myResultsForm.letterScore.Text = "";
    if( dictionary.definitionsFilePresent )
      {
      defClass[] defs;
      defineButton.visible = wordNet.lookupDefinition(game.player[currentPlayer].words[currentWord].ToLower(), out defs);
      }
    }
  //----------------------------
  
  static void displayForPlayer()
    {
    displayBoard();
    myResultsForm.score.Text = "Game Score = " + game.player[currentPlayer].score.ToString();
    if( game.player[currentPlayer].numWords == 1 )
      myResultsForm.boardScrollBar.Visible = false;
    else
      {
      myResultsForm.boardScrollBar.Minimum = 0;
      myResultsForm.boardScrollBar.Maximum = game.player[currentPlayer].numWords - 1;
      myResultsForm.boardScrollBar.Value = currentWord;
      myResultsForm.boardScrollBar.Visible = true;
      }
    }
  //----------------------------------
  
  static void doStatistics()
    {
    int[] widths;
    int listNum;
    bool gotHighScore;
    int today;

    if( game.noStats )
      {
      widths = new int[1];
      results.stats = new statistics( options.version, options.values(), 50, widths.GetUpperBound(0) + 1, 5 );
      highScoresButton.text = "High Scores";
      highScoresButton.visible = true;
      return;
      }
    if( options.gameMode != options.gameModes.singlePlayer )
      return;
    widths = new int[1];
    results.stats = new statistics( options.version, options.values(), 50, widths.GetUpperBound(0) + 1, 5 );
    today = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;        // Date
    widths[0] = game.player[0].score;
    // First one only to check if high score
    listNum = 0;
    gotHighScore = stats.addHighScore(listNum, today, widths[0]);
    stats.addLastScore(widths);
    stats.update();
    if( gotHighScore )
      {
      highScoresButton.text = "New high score!";
      common.playSound(common.sounds.milestone);
      highScoresButton.flashing = true;
      }
    else
      highScoresButton.text = "High Scores";

    highScoresButton.visible = true;
    game.noStats = true;
    }
  //--------------------------

  static void drawGameBoard(string word, string guessedWord, string badWord)
    {
    int x;

    setLetters(word.Length);
    
    for( x = 0; x < word.Length; x++ )
      {
      letters[x].text = word[x].ToString();

      if( guessedWord[x] != ' ' )
        letters[x].backColor = game.colorNormal;
      else
        letters[x].backColor = game.colorBad;
      }
    for( x = 0; x < 6; x++ )
      {
      badLetters[x].text = badWord[x].ToString();
      }
    }
  //------------------------------

  public static void highScoresClick(object sender)
    {
    int ss, today;
    highScoresList list;
    int best, average, worst;

    today = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;    // Date
    list = new highScoresList(stats.lists.GetUpperBound(0) + 1);
    list.title[0] = "Score";              // Just one for right now

    for( ss = 0; ss <= stats.lists.GetUpperBound(1); ss++ )
      {
      if( stats.lists[0, ss].date != 0 )                    // no date if no score
        {
        list.date[0, ss] = stats.lists[0, ss].dateString();        // Just one for right now
        list.score[0, ss] = stats.lists[0, ss].value.ToString();           // Just one for right now
        list.highlight[0, ss] = stats.lists[0, ss].value == game.player[currentPlayer].score && today == stats.lists[0, ss].date;  // Just one for right now
        }
      else
        list.highlight[0, ss] = false;
      }

    calculateOverallStats(0, out best, out average, out worst);
    list.bestScore[0] = best.ToString();
    list.averageScore[0] = average.ToString();
    list.worstScore[0] = worst.ToString();

    highScores.show(list, myResultsForm);
    }
  //---------------------------------

  private static void lettersClick(object sender)
    {
    int ss;

    for( ss = 0; ss <= letters.GetUpperBound(0); ss++ )
      {
      if( sender == letters[ss] )
        break;
      }
    if( ss > letters.GetUpperBound(0) )
      return;

    myResultsForm.letterScore.Text = "";
    char letter = game.player[currentPlayer].words[currentWord][ss];
    if( options.scoring == options.scoringTypes.letters )
      {
      int score = dice.letterScore(letter);

      if( game.player[currentPlayer].guessedLetters[currentWord][ss] == ' ' )
        {
        myResultsForm.letterScore.Text = "Letter penalty = " + score.ToString();
        }
      else
        {
        myResultsForm.letterScore.Text = "Letter score = " + score.ToString();
        }
      }
    }
  //---------------------------

  public static void newGameClick(object sender)
    {
    startNewGame = true;
    common.gameMainWindow.Visible = true;
    common.gameMainWindow.BringToFront();
    myResultsForm.Close();
    }
  //---------------------------

  public static void okClick(object sender)
    {
    common.gameMainWindow.Visible = true;
    common.gameMainWindow.BringToFront();
    myResultsForm.Close();
    }
  //---------------------------------

  public static void playerComboChanged()
    {
    if( !myResultsForm.playerCombo.Enabled )
      return;
    currentPlayer = myResultsForm.playerCombo.SelectedIndex;
    currentWord = 0;
    displayForPlayer();
    }
  //-------------------------

  public static void replayClick(object sender)
    {
    game.replayLastGame = true;
    myResultsForm.Close();
    }
  //-------------------------

  public static void resized()
    {
    if( myResultsForm == null )                       // Can happen when new game dialog was showing when you closed the game
      return;

    if( newGameButton != null )
      newGameButton.resize(myResultsForm.newGameButton);
    if( replayButton != null )
      replayButton.resize(myResultsForm.replayButton);
    if( highScoresButton != null )
      highScoresButton.resize(myResultsForm.highScoresButton);
    if( defineButton != null )
      defineButton.resize(myResultsForm.defineButton);

    displayBoard();
    myResultsForm.gameBoard.Refresh();
    }
  //---------------------------------

  static void setLetters(int wordSize)
    {
    int ss, ww, hh, left, top;

    if( letters == null )
      letters = new ttButton[16];

    ww = myResultsForm.gameBoard.Width / Math.Max(10,wordSize);         // 16 is max word size
    // Just decided length of board from width of screen
    hh = myResultsForm.gameBoard.Height / 5;
    ww = Math.Min(ww, hh);                // Keep everything square
    hh = ww;

    left = (myResultsForm.gameBoard.Width - (wordSize * ww)) / 2;
    top = myResultsForm.gameBoard.Height / 10 * 3;

    for( ss = 0; ss <= letters.GetUpperBound(0); ss++ )
      {
      if( letters[ss] == null )
        {
        letters[ss] = new ttButton(myResultsForm.gameBoard, 0, 0, 0, 0, myResultsForm.Font);
        letters[ss].foreColor = Color.Black;
        letters[ss].textAlign = ttButton.textAligns.center;
        letters[ss].click += new ttButton.clickEventHandler(lettersClick);
        letters[ss].type = ttButton.types.rectangle;
        letters[ss].enabled = true;
        }
      if( ss < wordSize )
        {
        letters[ss].left = left + (ww * ss);
        letters[ss].top = top;
        letters[ss].width = ww;
        letters[ss].height = hh;
        letters[ss].visible = true;
        }
      else
        letters[ss].visible = false;
      }

    if( badLetters == null )
      badLetters = new ttButton[6];

    left = (myResultsForm.gameBoard.Width - (6 * ww)) / 2;
    top = myResultsForm.gameBoard.Height / 10 * 6;

    for( ss = 0; ss < 6; ss++ )
      {
      if( badLetters[ss] == null )
        {
        badLetters[ss] = new ttButton(myResultsForm.gameBoard, 0, 0, 0, 0, myResultsForm.Font);
        badLetters[ss].foreColor = Color.Black;
        badLetters[ss].backColor = game.colorBad;
        badLetters[ss].click += new ttButton.clickEventHandler(badLettersClick);
        badLetters[ss].textAlign = ttButton.textAligns.center;
        badLetters[ss].type = ttButton.types.rectangle;
        badLetters[ss].enabled = true;
        }
      badLetters[ss].left = left + (ww * ss);
      badLetters[ss].top = top;
      badLetters[ss].width = ww;
      badLetters[ss].height = hh;
      badLetters[ss].visible = true;
      }
    }
  //---------------------------------
  
  public static void show()
    {
    startNewGame = false;
    game.replayLastGame = false;
    if( myResultsForm == null )
      {
      myResultsForm = new resultsForm();
      myResultsForm.BackColor = common.gameMainWindow.BackColor;
      colors.setFormForeColor(myResultsForm, common.gameMainWindow.ForeColor);

      newGameButton = new ttButton(myResultsForm.newGameButton);
      newGameButton.click += new ttButton.clickEventHandler(newGameClick);

      replayButton = new ttButton(myResultsForm.replayButton);
      replayButton.click += new ttButton.clickEventHandler(replayClick);

      highScoresButton = new ttButton(myResultsForm.highScoresButton);
      highScoresButton.click += new ttButton.clickEventHandler(highScoresClick);

      defineButton = new ttButton(myResultsForm.defineButton);
      defineButton.click += new ttButton.clickEventHandler(defineClick);
      defineButton.hoverHelp = "Lookup word definition";
      if( !dictionary.definitionsFilePresent )
        defineButton.backColor = Color.LightGray;

      winningPlayer = new Label();
      winningPlayer.Parent = myResultsForm;
      winningPlayer.Top = highScoresButton.top;
      winningPlayer.Left = highScoresButton.left;
      winningPlayer.Width = highScoresButton.width;
      winningPlayer.Height = highScoresButton.height;
      winningPlayer.Font = highScoresButton.font;
      winningPlayer.TextAlign = ContentAlignment.TopCenter;
      winningPlayer.BackColor = myResultsForm.BackColor;
      winningPlayer.ForeColor = Color.Black;
      if( common.platform.PC )
        {
        okButton = new ttButton(myResultsForm.okButton);
        okButton.click += new ttButton.clickEventHandler(okClick);
        }
      }
    else
      {
      highScoresButton.flashing = false;
      myResultsForm.Refresh();
      }

    myResultsForm.gameBoard.BackColor = game.colorEmpty;
    myResultsForm.letterScore.Visible = options.scoring == options.scoringTypes.letters;
    currentWord = 0;
    currentPlayer = 0;
    if( game.numPlayers == 1 )
      {
      myResultsForm.playerCombo.Visible = false;
      }
    else
      {
      myResultsForm.playerCombo.Enabled = false;
      myResultsForm.playerCombo.Items.Clear();
      for( int ss = 1; ss <= game.numPlayers; ss++ )
        {
        myResultsForm.playerCombo.Items.Add("Player " + ss.ToString());
        }
      myResultsForm.playerCombo.SelectedIndex = 0;
      myResultsForm.playerCombo.Enabled = true;
      myResultsForm.playerCombo.Visible = true;
      }

    doStatistics();

    if( game.numPlayers == 1 )
      {
      highScoresButton.visible = true;
      winningPlayer.Visible = false;
      }
    else // In a multi-player game, you can't lookup the high scores.
      {
      highScoresButton.visible = false;
      winningPlayer.Visible = true;
      if( game.player[0].score > game.player[1].score )
        winningPlayer.Text = "Player 1 wins";
      else if( game.player[0].score < game.player[1].score )
        winningPlayer.Text = "Player 2 wins";
      else
        winningPlayer.Text = "Tie Game!";
      }

    displayForPlayer();

    myResultsForm.ShowDialog();
    
    common.gameMainWindow.Visible = true;

    common.gameMainWindow.BringToFront();
    common.gameMainWindow.Refresh();
    
    if( startNewGame || game.replayLastGame )
      game.startGameClick();
    }
  //----------------------------
  }             // End struct results
  
  
  #if COMMON
  #else
  }
  #endif
