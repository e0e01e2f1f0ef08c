/*
 * Runs one timed word-building game on a square grid of letter dice. Each board's letters are
 * dealt into a tray at the bottom, and the player moves them into the play area above with clicks
 * or drags. When the board is finished or time runs out, the play area is checked for
 * connectedness and dictionary spelling, then scored and stored per player. Shared static state
 * ties the mouse handlers, drawing helpers and gameOver together: gameBoard, boardSize, diceRow,
 * the selection, the highlight, and the pause and fix-up flags. In single-player games, clicks,
 * drag starts and releases are logged with the time left, and resuming a game replays that log
 * through the same handlers.
 */
namespace DalbeTro{

public struct game{

private static System.Drawing.Bitmap animBitmap;
private static System.Drawing.Graphics animGraphics;
/// <summary>
/// Side of the grid in use: clearGameBoard and redrawClick choose 9 or 12. gameBoard stays 12 by
/// 12, and cells past boardSize are kept blank.
/// </summary>
private static int boardSize;
private static ttButton checkButton;
public static System.Drawing.Color colorNormal;
public static System.Drawing.Color colorUnused = System.Drawing.Color.LightGray;
public static System.Drawing.Color colorUnusedEmpty = System.Drawing.Color.DarkGray;
public static System.Drawing.Color colorAccent = System.Drawing.Color.LimeGreen;
public static System.Drawing.Color colorEmpty = System.Drawing.Color.White;
private static int currentPlayer;
/// <summary>
/// Rows 0 to diceRow-2 form the play area and rows diceRow-1 to boardSize-1 form the tray. diceRow
/// is boardSize-1 for a two-row tray and boardSize for a one-row tray; for example, a board of 9
/// with diceRow 8 plays on rows 0 to 6 and keeps the tray in rows 7 and 8.
/// </summary>
private static int diceRow;
private static System.Drawing.Bitmap dieBitmapAccent;
private static System.Drawing.Bitmap dieBitmapNormal;
private static System.Drawing.Bitmap dieBitmapUnused;
private static System.Drawing.Graphics dieGraphicsAccent;
private static System.Drawing.Graphics dieGraphicsNormal;
private static System.Drawing.Graphics dieGraphicsUnused;
private static System.Drawing.Brush dieForeBrush;
private static ttButton doneButton;
/// <summary>
/// Set by gameOver when time is up and a word fails the dictionary; boardClick then only sends the
/// clicked die to the tray, and the Done button reruns the check.
/// </summary>
private static bool fixBadWord;
/// <summary>
/// Set by invalidBoard when the play area is not one connected group; once time is up, boardClick
/// keeps only the group around the clicked die.
/// </summary>
private static bool fixInvalidBoard;
private static System.Drawing.Bitmap gameBitmap;
/// <summary>
/// Indexed [column,row]. A space marks an empty cell, and '?' and '#' are the two wildcard dice.
/// </summary>
private static char[,] gameBoard = new char[12,12];
/// <summary>
/// Flood-fill marks that checkBoard writes and resetCheckBoard clears, covering the play area only.
/// </summary>
private static bool[,] gameBoardCheck = new bool[12,12];
public static int gameBoardSizeMax = 12;
private static System.Drawing.Font gameFont;
private static System.Drawing.Graphics gameGraphics;
private static int gridSpacing;
private static int gridSpacingHalf;
/// <summary>
/// gameMouseDown is set on button press and cleared on release. gameMouseDrag is set once the
/// pointer leaves the selected die's cell, and from then on the die follows the pointer.
/// </summary>
private static bool gameMouseDown = false;
private static bool gameMouseDrag = false;
/// <summary>
/// highlightX is -1 when no word is highlighted. The highlight fields record what highlightWord
/// painted, so clearHighlight can repaint those cells plainly.
/// </summary>
private static int highlightX;
private static int highlightY;
private static directions highlightDirection;
private static int highlightLetters;
public static string name = "Bobbage";
public static bool noStats = false;
private static bool autoSaveGame = false;
public static int numPlayers = 0;
/// <summary>
/// Letters dealt on the current board. They are written to the autosave log and stored with each
/// saved board result.
/// </summary>
private static string letters;
/// <summary>
/// True when a play letter touches an edge of the play area; clockTick flashes the redraw button
/// from it.
/// </summary>
private static bool needRedraw;
/// <summary>
/// Letter sets of boards in dealing order, kept so a replay can deal the same boards again; it
/// holds at most 100 entries.
/// </summary>
private static string[] replayLetters = new string[100];
private static ttButton newBoardButton;
/// <summary>
/// True when the tray is empty; clockTick flashes the Done button from it.
/// </summary>
private static bool noUnusedLetters;
/// <summary>
/// While set, clockTick counts nothing. getNewBoard also reads it to skip the five-second charge
/// once.
/// </summary>
private static bool paused;
public static players[] player;
private static System.Drawing.Brush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
/// <summary>
/// 0 means the next setBoardSize takes the picture box's current width as the base for gridSpacing.
/// </summary>
private static int origGameBoardWidth = 0;
private static ttButton redrawButton;
public static bool replayLastGame;
private static int replayLettersCount;
private static int replayLettersIndex;
private static int score;
public static int secondsLeft;
/// <summary>
/// selectedBoardX is -1 when no die is selected; selectedBoardY only has meaning otherwise.
/// </summary>
private static int selectedBoardX;
private static int selectedBoardY;
/// <summary>
/// Pairs of letters that can stand for '?' and '#' at once; it is filled and narrowed during
/// badSpelling.
/// </summary>
private static string wildCardLetters;

/// <summary>
/// The numeric value is written as two digits at the start of each log line, so the order of these
/// members fixes the codes that autoSaveProcessEvents maps back to handlers.
/// </summary>
private enum logEventTypes{
checkClick,
doneClick,
gameBoardMouseDown,
gameBoardMouseMove,
gameBoardMouseUp,
newBoardClick,
redrawClick
}

private enum directions{
H,V
}

// Ends the running game when the options change under it (options.okClick has already stopped the
// clock and cleared gameRunning): its autosave is dropped, the time shows Game Over, the board's
// buttons are gone as after a finished game, and End has no results of it to show or record.
public static void abort(){
autoSave.closeWrite();
autoSave.delete();
numPlayers = 0;
common.gameMainWindow.timeLeft.ForeColor = colors.fore;
common.gameMainWindow.timeLeft.Text = "Game Over";
setDisplayVisibility(false);
common.gameMainWindow.gameBoard.Visible = true;
}

/// <summary>
/// Slides the floating die image from one cell to another, then paints the die at its target. It
/// reads the letter from gameBoard[toX,toY], so callers must move the letter in the array before
/// calling.
/// </summary>
private static void animationDo(int fromX, int fromY, int toX, int toY, char letter){
float currentX;
float currentY;
float xLevel;
float yLevel;
int i;
int steps;
// During a drag the floating image already sits where the die was dropped, so only the final paint
// is needed.
if (options.showAnimation && !gameMouseDrag){
// Board clicks are blocked while the image moves, because the loop below sleeps on the UI thread.
common.gameMainWindow.gameBoard.Enabled = false;
animationStart(fromX,fromY,letter);
if (common.platform.PC){
steps = 5;
}else{
steps = 3;
}
// Per-step offset in pixels. For example, from (0,0) to (3,8) with gridSpacing 30 on a PC with 5
// steps, that is 90/5 = 18 across and 240/5 = 48 down.
xLevel = (float)((toX - fromX) * gridSpacing) / steps;
yLevel = (float)((toY - fromY) * gridSpacing) / steps;
currentX = common.gameMainWindow.animation.Left;
currentY = common.gameMainWindow.animation.Top;
common.gameMainWindow.animation.Refresh();
// Runs steps-1 moves, about 10 ms apart; the last step is the die drawn straight into its target
// cell.
for (i = 1; i < steps; i++){
System.Threading.Thread.Sleep(10);
currentX += xLevel;
currentY += yLevel;
common.gameMainWindow.animation.Visible = false;
common.gameMainWindow.animation.Left = (int)currentX;
common.gameMainWindow.animation.Top = (int)currentY;
common.gameMainWindow.animation.Visible = true;
common.gameMainWindow.animation.Refresh();
}
displayLetter(gameGraphics,toX,toY, gameBoard[toX, toY],false);
common.gameMainWindow.animation.Visible = false;
common.gameMainWindow.gameBoard.Refresh();
common.gameMainWindow.gameBoard.Enabled = true;
}else{
displayLetter(gameGraphics,toX,toY, gameBoard[toX,toY],false);
}
}

/// <summary>
/// Cancels a drag that is in progress. The mouse-move handler painted the origin cell empty, so the
/// die is drawn back there and the selection is dropped.
/// </summary>
private static void animationEnd(){
gameMouseDown = false;
gameMouseDrag = false;
common.gameMainWindow.animation.Visible = false;
displayLetter(gameGraphics, selectedBoardX, selectedBoardY, gameBoard[selectedBoardX, selectedBoardY], false);
selectedBoardX = -1;
}

private static void animationStart(int fromX, int fromY, char letter){
System.Drawing.SizeF size;
System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);

// Places the floating image exactly over the source cell, measured from the picture box's own
// position.
common.gameMainWindow.animation.Left = common.gameMainWindow.gameBoard.Left + (fromX * gridSpacing);
common.gameMainWindow.animation.Top = common.gameMainWindow.gameBoard.Top + (fromY * gridSpacing);
animGraphics.Clear(colorAccent);
animGraphics.DrawImage(dieBitmapAccent,1,1);
// The letter is centred inside the cell. '#' is drawn as '?', so both wildcards look the same.
size = gameGraphics.MeasureString(letter.ToString(),gameFont);
animGraphics.DrawString(
convertWildCard(letter).ToString(),
gameFont,
brush,
(gridSpacing - size.Width) / 2,
(gridSpacing - 1 - size.Height) / 2
);
animGraphics.DrawRectangle(pen,0,0, gridSpacing,gridSpacing);
common.gameMainWindow.animation.Enabled = false;
common.gameMainWindow.animation.Visible = true;
common.gameMainWindow.animation.BringToFront();
}

/// <summary>
/// Returns true when a log exists, its first line matches the current options version, and the user
/// does not answer No. In that case the reader is left open, positioned after the version line, for
/// autoSaveRestoreGame.
/// </summary>
public static bool autoSaveCheck(){
string autoSaveVersion;
if (!autoSave.openRead()){
return false;
}
if (autoSave.read(out autoSaveVersion) && autoSaveVersion == options.version.ToString()){
if (system.messageBoxShow(common.gameMainWindow, "Do you want to resume the previous game?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.No){
common.gameMainWindow.BringToFront();
autoSaveGame = true;
return true;
}
}
// Any other result closes the reader, so autoSaveStartGame will delete the old log and begin a new
// one.
autoSave.closeRead();
autoSaveGame = false;
return false;
}

/// <summary>
/// Only writes when a log is open for writing. A line is the two-digit event code, five digits of
/// seconds left, then the payload. For example, a mouse-down at (45,120) with 95 seconds left gives
/// "020009500450120".
/// </summary>
private static void autoSaveLogEvent(logEventTypes logEvent, string line){
if (autoSave.outputOpen){
autoSave.write(((int)logEvent).ToString("D2") + secondsLeft.ToString("D5") + line);
}
}

/// <summary>
/// Replays every logged event through the normal handlers, in order, until the log runs out. A
/// logged newBoardClick makes setupNewBoard read the next letters line, so board lines and event
/// lines interleave in the file.
/// </summary>
private static void autoSaveProcessEvents(){
logEventTypes logEvent;
// The clock stays off during replay; seconds left are taken from each line instead of being
// counted.
common.gameMainWindow.gameClock.Enabled = false;
string eventString;
while (autoSave.read(out eventString)){
// Fixed columns: the event code is characters 0 to 1, seconds left are 2 to 6, and the payload
// starts at 7. Mouse events carry two four-character coordinates.
logEvent = (logEventTypes)int.Parse(eventString.Substring(0,2));
secondsLeft = int.Parse(eventString.Substring(2,5));
eventString = eventString.Substring(7);
common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
switch(logEvent){
case logEventTypes.checkClick:
checkClick(checkButton); break;
case logEventTypes.doneClick:
doneClick(doneButton); break;
case logEventTypes.gameBoardMouseDown:
gameBoardMouseDown(int.Parse(eventString.Substring(0,4)),int.Parse(eventString.Substring(4,4))); break;
case logEventTypes.gameBoardMouseMove:
gameBoardMouseMove(int.Parse(eventString.Substring(0,4)),int.Parse(eventString.Substring(4,4))); break;
case logEventTypes.gameBoardMouseUp:
gameBoardMouseUp(int.Parse(eventString.Substring(0,4)),int.Parse(eventString.Substring(4,4))); break;
case logEventTypes.newBoardClick:
newBoardClick(newBoardButton); break;
case logEventTypes.redrawClick:
redrawClick(redrawButton); break;
}
// Repaints after each event so the restored board shows as it is rebuilt.
common.gameMainWindow.Refresh();
}
// With the log exhausted, the reader is closed and the log is opened for appending, so further
// play continues the same record.
autoSave.closeRead();
autoSave.openAppend();
common.gameMainWindow.gameClock.Enabled = true;
}

/// <summary>
/// Reads the options header in the same order autoSaveStartGame wrote it, the version line having
/// been consumed by autoSaveCheck. The dictionary is loaded as soon as its name is read.
/// </summary>
private static void autoSaveRestoreGame(){
string autoSaveString;

common.gameMainWindow.Refresh();
if (autoSave.read(out autoSaveString)){
options.dictionaryName = autoSaveString;
dictionary.readBinaryDictionary(options.dictionaryName, out dictionary.dictionaryFileName);
if (autoSave.read(out autoSaveString)){
options.enterBoard = bool.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.gameType = (options.gameTypes)int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.maxLetterValuesLimit = int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.minLetterValuesLimit = int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.maxVowelsLimit = int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.minVowelsLimit = int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.numberOfLetters = int.Parse(autoSaveString);
if (autoSave.read(out autoSaveString)){
options.secondsInGame = int.Parse(autoSaveString);
// On full success the reader stays open, so setupNewBoard and autoSaveProcessEvents can go on
// reading boards and events.
return;
}}}}}}}}}
// A short or cut-off header closes the reader, and the game starts from fresh letters.
autoSave.closeRead();
}

/// <summary>
/// When a log is being resumed, the reader is still open, and neither deletion nor a new header
/// happens. Otherwise any old log is removed, and only single-player games start a new one.
/// </summary>
private static bool autoSaveStartGame(){
if (autoSave.inputOpen){
return false;
}
autoSave.delete();
if (options.gameMode != options.gameModes.singlePlayer){
return false;
}
autoSave.openWrite();
// Header order: version, dictionary name, enterBoard, gameType, max and min letter values, max and
// min vowels, number of letters, seconds in game. autoSaveRestoreGame depends on this order.
autoSave.writeNoFlush(options.version.ToString());
autoSave.writeNoFlush(options.dictionaryName);
autoSave.writeNoFlush(options.enterBoard.ToString());
autoSave.writeNoFlush(((int)options.gameType).ToString());
autoSave.writeNoFlush(options.maxLetterValuesLimit.ToString());
autoSave.writeNoFlush(options.minLetterValuesLimit.ToString());
autoSave.writeNoFlush(options.maxVowelsLimit.ToString());
autoSave.writeNoFlush(options.minVowelsLimit.ToString());
autoSave.writeNoFlush(options.numberOfLetters.ToString());
// Only the last header line uses write rather than writeNoFlush.
autoSave.write(options.secondsInGame.ToString());
return true;
}

private static void autoSaveStartNewBoard(string letters){
if(!autoSave.outputOpen){
return;
}
autoSave.write(letters);
}

/// <summary>
/// Returns true and names the first word that fails the dictionary, scanning rows top to bottom and
/// then columns left to right, and highlights it on the board. Runs of one letter are not words and
/// are skipped.
/// </summary>
private static bool badSpelling(out string badWord){
int tempY;
int i;
string tempString;
int wordX = 0;
int wordY = 0;

// Resets the wildcard candidates to all 676 pairs, from "AA" through "ZZ", as 1352 characters.
// Every wildcard word checked below narrows this one list, so '?' and '#' end with one assignment
// that fits every word they appear in.
wildCardLetters = "";
for (i = 0; i < 26; i++){
for (tempY = 0; tempY < 26; tempY++){
wildCardLetters += ((char)(65 + i)).ToString() + (char)(65 + tempY);
}
}
badWord = "";

/* by row */
for (tempY = 0; tempY < diceRow - 1; tempY++){
tempString = "";
for (i = 0; i < boardSize; i++){
if (gameBoard[i,tempY] != ' '){
// Remembers where the current run began, so highlightWord can mark it if it fails.
if (tempString.Length == 0){wordX = i; wordY = tempY;}
tempString += gameBoard[i,tempY];
}else{
if (tempString.Length > 1){
if (!validWord(tempString)){
badWord = tempString;
highlightWord(wordX,wordY,directions.H,tempString.Length);
return true;
}
}
tempString = "";
}
}
// A run that reaches the right edge has no trailing blank, so it is checked here after the loop.
if (tempString.Length > 1){
if (!validWord(tempString)){
badWord = tempString;
highlightWord(wordX,wordY,directions.H,tempString.Length);
return true;
}
}
}

/* by column */
for (i = 0; i < boardSize; i++){
tempString = "";
for (tempY = 0; tempY < diceRow - 1; tempY++){
if (gameBoard[i,tempY] != ' '){
if (tempString.Length == 0){wordX = i; wordY = tempY;}
tempString += gameBoard[i,tempY];
}else{
if (tempString.Length > 1){
if (!validWord(tempString)){
badWord = tempString;
highlightWord(wordX,wordY,directions.V,tempString.Length);
return true;
}
}
tempString = "";
}
}
if (tempString.Length > 1){
if (!validWord(tempString)){
badWord = tempString;
highlightWord(wordX,wordY,directions.V,tempString.Length);
return true;
}
}
}
return false;
}

/// <summary>
/// Handles one click, or one drag drop, at pixel (x,y). It selects, moves or returns dice, or in
/// the fix-up modes removes dice. The Done and redraw buttons stop flashing because the board may
/// change.
/// </summary>
public static void boardClick(int x, int y){
int boardX;
int boardY;

doneButton.flashing = false;
redrawButton.flashing = false;
boardX = boardPosition(x);
boardY = boardPosition(y);
// A second press on the selected die without dragging acts as a double click. A drag dropped back
// on its own cell just puts the die back and clears the selection.
if (boardX == selectedBoardX && boardY == selectedBoardY){
if (!gameMouseDrag){
boardDoubleClick();
}else{
displayLetter(gameGraphics, boardX, boardY, gameBoard[boardX, boardY], false);
selectedBoardX = -1;
}
return;
}
if (highlightX != -1){
clearHighlight();
}
// Time is up and the board is split: a flood fill from the clicked play letter marks its group,
// every unmarked play letter goes back to the tray, and gameOver runs again to score what is left.
if (fixInvalidBoard){
if (gameBoard[boardX,boardY] != ' ' && boardY < diceRow - 1){
resetCheckBoard();
checkBoard(boardX,boardY);
int i;
int j;
for (j = 0; j < boardSize; j++){
for (i = 0; i < diceRow - 1; i++){
if (gameBoard[j,i] != ' ' && !gameBoardCheck[j,i]){
removeBoardDie(j, i);
}
}
}
checkUnusedLetters();
checkNeedRedraw();
gameOver(false);
}
return;
}
// Time is up and a word failed: each click on a play letter sends it to the tray. Scoring waits
// for the Done button.
if (fixBadWord){
if (gameBoard[boardX,boardY] != ' ' && boardY < diceRow - 1){
removeBoardDie(boardX, boardY);
}
checkUnusedLetters();
checkNeedRedraw();
return;
}
// A die is selected. An empty target receives it, whether the target is in the tray or the play
// area.
if (selectedBoardX != -1){
if (gameBoard[boardX,boardY] == ' '){
gameBoard[boardX,boardY] = gameBoard[selectedBoardX,selectedBoardY];
gameBoard[selectedBoardX,selectedBoardY] = ' ';
// The array is changed before animationDo, because it paints the target from gameBoard.
animationDo(selectedBoardX, selectedBoardY, boardX, boardY, gameBoard[boardX, boardY]);
displayLetter(gameGraphics,selectedBoardX, selectedBoardY,  ' ',false);
selectedBoardX = -1;
displayScore();
}else if (selectedBoardX == boardX && selectedBoardY == boardY){
boardDoubleClick();
}else{
// Dropping on an occupied cell returns the dragged die to its origin. A plain click on another die
// moves the selection to it instead.
if (gameMouseDrag){
displayLetter(gameGraphics,selectedBoardX, selectedBoardY, gameBoard[selectedBoardX, selectedBoardY], false);
selectedBoardX = -1;
}else{
displayLetter(gameGraphics,selectedBoardX, selectedBoardY, gameBoard[selectedBoardX, selectedBoardY], false);
displayLetter(gameGraphics,boardX, boardY, gameBoard[boardX, boardY], true);
selectedBoardX = boardX;
selectedBoardY = boardY;
displayLetterValue();
}
}
}else{
// With nothing selected, clicking a die selects it and shows its value; clicking an empty cell
// shows the board score.
if (gameBoard[boardX,boardY] != ' '){
displayLetter(gameGraphics,boardX,boardY,gameBoard[boardX, boardY], true);
selectedBoardX = boardX;
selectedBoardY = boardY;
displayLetterValue();
}else{
displayScore();
}
}
// Refreshes the two flags that clockTick turns into flashing buttons.
checkUnusedLetters();
checkNeedRedraw();
}

/// <summary>
/// Double click on the selected die. In the tray, it gathers all tray letters and lays them out
/// sorted again. In the play area, it sends that die back to the tray.
/// </summary>
private static void boardDoubleClick(){
int i;
int j;

doneButton.flashing = false;
redrawButton.flashing = false;
if (fixInvalidBoard || fixBadWord){return;}
// Tray rows start at diceRow-1. The tray is emptied into a string and re-dealt by
// sortAndDisplayDice, then every tray cell is repainted.
if (selectedBoardX != -1 && selectedBoardY >= (diceRow-1)){
string tempString = "";
for(i = 0; i < boardSize; i++){
for(j = diceRow-1; j < boardSize; j++){
if (gameBoard[i,j] != ' '){
tempString += gameBoard[i,j].ToString();
gameBoard[i,j] = ' ';
}
}
}
sortAndDisplayDice(tempString);
for(i = 0; i < boardSize; i++){
for(j = diceRow-1; j < boardSize; j++){
displayLetter(gameGraphics, i, j,  gameBoard[i,j],false);
}
}
selectedBoardX =-1;
checkUnusedLetters();
checkNeedRedraw();
return;
}
if (selectedBoardX != -1){
removeBoardDie(selectedBoardX,selectedBoardY);
selectedBoardX = -1;
displayScore();
}
checkUnusedLetters();
checkNeedRedraw();
if (fixInvalidBoard){
gameOver(false);
}
}

/// <summary>
/// Sums letterScore over the letters; wildcards count 0.
/// </summary>
private static int calculateLetterValues(string letters){
char letter;
int i;
int numValues = 0;

for (i = 0; i < letters.Length; i++){
letter = letters[i];
if(letter != '?' && letter != '#'){
numValues += dice.letterScore(letter);
}
}
return numValues;
}

/// <summary>
/// Maps a pixel to a cell index. The picture is boardSize*gridSpacing+1 wide, so the last pixel
/// column would give boardSize; it is clamped to the last cell, for example pixel 297 with
/// gridSpacing 33 on a board of 9 gives 8. Negative pixels are not clamped, so callers keep x and y
/// non-negative.
/// </summary>
private static int boardPosition(int pixel){
return System.Math.Min(boardSize - 1, pixel / gridSpacing);
}

/// <summary>
/// The penalty is the summed letter score of every die left in the tray rows, with wildcards
/// counting 0.
/// </summary>
private static int calculatePenalty(){
int row;
int column;
char c;
int boardPenalty = 0;

for (row = 0; row < boardSize; row++){
for (column = diceRow - 1; column < boardSize; column++){
c = gameBoard[row,column];
if (c != ' ' && c != '?' && c != '#'){
boardPenalty += dice.letterScore(c);
}
}
}
return boardPenalty;
}

/// <summary>
/// Sums every horizontal and vertical run of two or more play letters. A letter in both a row word
/// and a column word counts twice. For example, a row word with letter scores 3, 1 and 1 adds 5,
/// and a column through its first letter adds that 3 again.
/// </summary>
private static int calculateScore(){
int x;
int y;
int wordScore;
int wordLength;
char c;
int boardScore = 0;

for(y = 0; y <= (diceRow - 2); y++){
wordScore = 0;
wordLength = 0;
for(x = 0; x < boardSize; x++){
c = gameBoard[x,y];
if(c != ' '){
wordLength++;
if(c != '?' && c != '#'){
wordScore += dice.letterScore(c);
}
}else{
// A blank ends the run; only runs of at least two letters score.
if (wordLength > 0){
if (wordLength >= 2){
boardScore += wordScore;
}
wordLength = 0;
wordScore = 0;
}
}
}
// A run touching the right or bottom edge has no closing blank, so it is added after the loop.
if(wordLength > 0 && wordLength >= 2){boardScore += wordScore;}
}

for(x = 0; x < boardSize; x++){
wordScore = 0;
wordLength = 0;
for(y = 0; y <= (diceRow - 2); y++){
c = gameBoard[x,y];
if(c != ' '){
wordLength++;
if(c != '?' && c != '#'){
wordScore += dice.letterScore(c);
}
}else{
if (wordLength > 0){
if (wordLength >= 2){
boardScore += wordScore;
}
wordLength = 0;
wordScore = 0;
}
}
}
if(wordLength > 0 &&  wordLength >= 2){boardScore += wordScore;}
}
return boardScore;
}

/// <summary>
/// Rebuilds the board at newBoardSize. The block of play cells from firstRow..lastRow and
/// firstColumn..lastColumn is kept and recentred, and the tray is re-dealt. firstRow -1 means there
/// are no play letters to keep.
/// </summary>
private static void changeBoardSize(int newBoardSize, int firstRow, int lastRow, int firstColumn, int lastColumn){
char[,] tempBoard = new char[13,13];
int f;
int g;
string tempString;
int blockColumns;
int blockRows;
// The block is lifted into a scratch array and cleared from gameBoard. Because it is the bounding
// box of every play letter, the play area is then blank.
if (firstRow != -1){
blockRows = (lastRow - firstRow) + 1;
blockColumns = (lastColumn - firstColumn) + 1;
for (g = 0; g < blockColumns; g++){
for (f = 0; f < blockRows; f++){
tempBoard[g,f] = gameBoard[firstColumn + g,firstRow + f];
gameBoard[firstColumn + g,firstRow + f] = ' ';
}
}
}else{
blockRows = 0;
blockColumns = 0;
}
tempString = "";
// Tray letters are collected and cleared, so nothing is left at old positions when the size
// changes.
for(g = boardSize - 1; g >= (diceRow - 1); g--){
for(f = 0; f < boardSize; f++){
if (gameBoard[f,g] != ' '){
tempString += gameBoard[f,g].ToString();
gameBoard[f,g] = ' ';
}
}
}
setBoardSize(newBoardSize);
// A one-row tray is used when the tray letters fit in one row, otherwise two rows.
if(tempString.Length <= boardSize){
diceRow = boardSize;
}else{
diceRow = boardSize - 1;
}
// Centres the block in the new play area. For example, a block of 3 rows by 5 columns on a board
// of 9 with diceRow 8 starts at column (9-5)/2 = 2 and row (7-3)/2 = 2.
if(blockRows > 0){
for(g = 0; g < blockColumns; g++){
for(f = 0; f < blockRows; f++){
gameBoard[g + ((boardSize - blockColumns) / 2),(f + (((diceRow - 1) - blockRows) / 2))] = tempBoard[g,f];
}
}
}
sortAndDisplayDice(tempString);
displayGameBoard();
}

/// <summary>
/// Recursive four-way flood fill over filled play cells, starting at (x,y) and marking
/// gameBoardCheck. Callers must call resetCheckBoard first, or earlier marks stop the fill.
/// </summary>
public static void checkBoard(int x, int y){

gameBoardCheck[x,y] = true;
if(y > 0 && gameBoard[x,y-1] != ' ' && !gameBoardCheck[x,y-1]){
checkBoard(x,y-1);
}
if(x > 0 && gameBoard[x-1,y] != ' ' && !gameBoardCheck[x-1,y]){
checkBoard(x-1,y);
}
// The lower bound diceRow-2 keeps the fill out of the tray.
if( y < diceRow - 2 && gameBoard[x,y+1] != ' ' && !gameBoardCheck[x,y+1]){checkBoard(x,y+1);}
if(x < boardSize - 1 && gameBoard[x+1,y] != ' ' && !gameBoardCheck[x+1,y]){checkBoard(x+1,y);}
}

/// <summary>
/// Logs the Check click, then runs gameOver in check mode, which reports problems or success
/// without scoring or ending the board.
/// </summary>
public static void checkClick(object sender){
autoSaveLogEvent(logEventTypes.checkClick, "");
gameOver(true);
}

/// <summary>
/// needRedraw becomes true if any play letter sits in play row 0, in play row diceRow-2, or in the
/// first or last column. A letter there leaves no room to grow a word outward, which redrawClick
/// fixes by recentring.
/// </summary>
private static void checkNeedRedraw(){
int column;
int row;

needRedraw = false;
for(column = 0; column < boardSize; column++){
if(gameBoard[column,0] != ' ' || gameBoard[column,diceRow - 2] != ' '){
needRedraw = true;
return;
}
}
for(row = 0; row < diceRow - 1; row++){
if(gameBoard[0,row] != ' ' || gameBoard[boardSize - 1,row] != ' '){
needRedraw = true;
return;
}
}
}

/// <summary>
/// noUnusedLetters is true only when every tray cell is empty.
/// </summary>
private static void checkUnusedLetters(){
int x;
int y;

noUnusedLetters = true;
for(y = diceRow-1; y < boardSize; y++){
for(x = 0; x < boardSize; x++){
if(gameBoard[x,y] != ' '){noUnusedLetters = false; return;}
}
}
}

/// <summary>
/// The wildcard positions are fixed, so each pair's letters are written into the same slots of
/// tempString in turn. For example, "C?T" is tried as "CAT", "CBT" and so on, and every pair whose
/// first letter gives a dictionary word is kept.
/// </summary>
private static bool checkWildCardSpelling(string word){
int wildCardSlot1;
int wildCardSlot2;
int pWord;
string tempString;
string tempWord;
string checkedWord;
bool spelledOk = false;
int matchLength = 0;

tempString = word;
tempWord = "";
wildCardSlot1 = tempString.IndexOf('?');
wildCardSlot2 = tempString.IndexOf('#');
checkedWord = "";
// wildCardLetters holds pairs of letters: the first letter of a pair replaces '?' and the second
// replaces '#'. Only the pairs that spell a dictionary word survive. wildCardLetters is not reset
// between words, so each word checked during one badSpelling pass narrows the pairs left by the
// words checked before it.
for(pWord = 0; pWord < (wildCardLetters.Length - 1);){
char letter1 = wildCardLetters[pWord++];
char letter2 = wildCardLetters[pWord++];
if (wildCardSlot1 >= 0){
tempString = tempString.Substring(0,wildCardSlot1) + letter1 + tempString.Substring(wildCardSlot1 + 1);
}
if (wildCardSlot2 >= 0){
tempString = tempString.Substring(0,wildCardSlot2) + letter2 + tempString.Substring(wildCardSlot2 + 1);
}
// Consecutive pairs that give the same word reuse the last dictionary answer. For a word with only
// '?', the 26 pairs sharing a first letter cost one lookup.
if (tempString == checkedWord){
if (spelledOk){
tempWord += letter1.ToString() + letter2.ToString();
}
}else{
checkedWord = tempString;
matchLength = 0;
myString searchWord = new myString (checkedWord.ToLower());
bool searchForPrefix;
spelledOk = dictionary.check(searchWord,out searchForPrefix, ref matchLength);
if(spelledOk){tempWord += letter1.ToString() + letter2.ToString();}
}
}
// Only the surviving pairs remain; an empty list means no letters for the wildcards spell this
// word.
wildCardLetters = tempWord;
return (wildCardLetters.Length > 0);
}

/// <summary>
/// Blanks the full 12 by 12 array, not just the visible size, so later size changes find no
/// leftovers.
/// </summary>
private static void clearGameBoard(){
int x;
int y;

for (x = 0; x <= gameBoard.GetUpperBound(0); x++){
for (y = 0; y <= gameBoard.GetUpperBound(1); y++){
gameBoard[x,y] = ' ';
}
}
// More than 18 letters get the 12 board, otherwise the 9 board; either way the tray starts with
// two rows.
setBoardSize(options.numberOfLetters > 18 ? 12 : 9);
diceRow = boardSize - 1;
}

/// <summary>
/// Repaints the recorded word without the accent colour and marks that no highlight is left.
/// </summary>
private static void clearHighlight(){
if(highlightX < 0){return;}
int i;
if (highlightDirection == directions.H){
for (i = 0; i < highlightLetters; i++){
displayLetter(gameGraphics, highlightX + i, highlightY, gameBoard[highlightX + i, highlightY], false);
}
}else{
for (i = 0; i < highlightLetters; i++){
displayLetter(gameGraphics, highlightX, highlightY + i, gameBoard[highlightX, highlightY + i], false);
}
}
highlightX = -1;
}

/// <summary>
/// Runs once a second from the game clock. It counts down, updates the time label and flashes the
/// buttons, and it ends the board at zero by calling gameOver.
/// </summary>
public static void clockTick(){
if (paused){return;}
if (!common.gameMainWindow.gameClock.Enabled){return;}
// In local games the board is hidden and the count stops while the window is not active, so time
// only runs while the board can be seen.
if ((options.gameMode == options.gameModes.singlePlayer) || (options.gameMode == options.gameModes.twoPlayer)){
if (!common.isActivated){
if(common.gameMainWindow.gameBoard.Visible){
setDisplayVisibility(false);
}
return;
}
if (!common.gameMainWindow.gameBoard.Visible){
setDisplayVisibility(true);
}
}
secondsLeft -= 1;
// In the last ten seconds each tick plays a sound while time remains, and the label alternates
// colours: gold on even seconds from 10 to 6, red on even seconds from 4 down, and normal on odd
// ones.
if (secondsLeft <=  10){
if (secondsLeft > 0){common.playSound(common.sounds.clockTick);}
if ((secondsLeft % 2) == 0){
if(secondsLeft <= 5){
common.gameMainWindow.timeLeft.ForeColor = System.Drawing.Color.Red;
}else{
common.gameMainWindow.timeLeft.ForeColor = System.Drawing.Color.Gold;
}
}else{
common.gameMainWindow.timeLeft.ForeColor = colors.fore;
}
}else{
if (common.gameMainWindow.timeLeft.ForeColor != colors.fore){
common.gameMainWindow.timeLeft.ForeColor = colors.fore;
}
}
common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
doneButton.flashing = noUnusedLetters;
redrawButton.flashing = needRedraw;
// At zero the expiry sound plays, and gameOver scores the board with time up, which also puts the
// fix-up modes into effect.
if (secondsLeft <= 0){
common.playSound(common.sounds.timeExpired);
gameOver(false);
}
}

/// <summary>
/// Applies new colours to the window and buttons while the window is hidden. setBoardSize rebuilds
/// the die bitmaps, since they are painted with colorNormal and the other die colours.
/// </summary>
public static void colorsChanged(){
bool visibilityState;
visibilityState = common.gameMainWindow.Visible;
common.gameMainWindow.Visible = false;

common.gameMainWindow.BackColor = colors.back;
colors.setFormForeColor(common.gameMainWindow, colors.fore);

checkButton.backColor = colors.buttonBack;
checkButton.foreColor = colors.buttonFore;
checkButton.outlineColor = colors.buttonOutline;
doneButton.backColor = colors.buttonBack;
doneButton.foreColor = colors.buttonFore;
doneButton.outlineColor = colors.buttonOutline;
redrawButton.backColor = colors.buttonBack;
redrawButton.foreColor = colors.buttonFore;
redrawButton.outlineColor = colors.buttonOutline;
newBoardButton.backColor = colors.buttonBack;
newBoardButton.foreColor = colors.buttonFore;
newBoardButton.outlineColor = colors.buttonOutline;

setBoardSize(boardSize);
displayGameBoard();

common.gameMainWindow.Visible = visibilityState;
results.resized();
}

/// <summary>
/// '#' is always shown as '?', so both wildcards look the same on the board.
/// </summary>
private static char convertWildCard(char letter){
if (letter == '#'){
return '?';
}
return letter;
}

public static void dictionaryEditorExit(string word){
}

/// <summary>
/// Paints a die image one cell wide minus 2, then writes it to b and g. A grey shadow is drawn at
/// the bottom right, then a rounded square made of four corner ellipses and two crossing
/// rectangles.
/// </summary>
private static void dieGraphicsInitialize(ref System.Drawing.Graphics g, ref System.Drawing.Bitmap b, System.Drawing.Color dieColor, System.Drawing.Color backColor){
System.Drawing.Pen shadowPen = new System.Drawing.Pen(System.Drawing.Color.DimGray);
System.Drawing.SolidBrush shadowBrush = new System.Drawing.SolidBrush(System.Drawing.Color.DimGray);
System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(dieColor);
int r;
int green;
int blue;
int x;
int y;
int hw;
int hh;
System.Random random = new System.Random();

b = new System.Drawing.Bitmap(gridSpacing-2,gridSpacing-2);
g = System.Drawing.Graphics.FromImage(b);
g.Clear(backColor);

hw = (gridSpacing / 2) - 1;
hh = (gridSpacing / 2) - 1;
g.FillEllipse(shadowBrush,gridSpacing-2-hw,gridSpacing-2-hh,hw,hh);
g.DrawLine(shadowPen,(hw / 2) - 2,gridSpacing-4,gridSpacing - hw/2,gridSpacing-4);
g.DrawLine(shadowPen,(hw / 2) + 0,gridSpacing-3,gridSpacing - hw/2,gridSpacing-3);

g.DrawLine(shadowPen,gridSpacing-4,(hh / 2) - 2,gridSpacing-4,gridSpacing - hh / 2);
g.DrawLine(shadowPen,gridSpacing-3,(hh / 2) + 0,gridSpacing-3,gridSpacing - hh / 2);

g.FillEllipse(foreBrush,0,0,hw,hh);
g.FillEllipse(foreBrush,(gridSpacing-4) - hw,0,hw,hh);
g.FillEllipse(foreBrush,0,(gridSpacing-4) - hh,hw,hh);
g.FillEllipse(foreBrush,(gridSpacing-4) - hw,(gridSpacing-4)-hh,hw,hh);

g.FillRectangle(foreBrush,(hw / 2)+1,0,hw,gridSpacing-3);
g.FillRectangle(foreBrush,0,(hh / 2)+1,gridSpacing-3,hh);

// Gives the die a speckled texture: every pixel not of the background colour has each channel
// shifted by -10 to 9, kept within 0 to 255.
for(x=0;x<b.Width;x++){
for(y=0;y<b.Height;y++){
System.Drawing.Color pixel = b.GetPixel(x,y);
if (pixel.ToArgb() != backColor.ToArgb()){
r = System.Math.Max(0,System.Math.Min(255,pixel.R + random.Next(20) - 10));
green = System.Math.Max(0,System.Math.Min(255,pixel.G + random.Next(20) - 10));
blue = System.Math.Max(0,System.Math.Min(255,pixel.B + random.Next(20) - 10));
b.SetPixel(x,y,System.Drawing.Color.FromArgb(r,green,blue));
}
}
}
}

/// <summary>
/// Redraws the whole board: the play area in colorEmpty, the tray in colorUnusedEmpty, boardSize+1
/// grid lines each way, then every die.
/// </summary>
private static void displayGameBoard(){
int i;
System.Drawing.Pen gridPen = new System.Drawing.Pen(System.Drawing.Color.Black);

gameGraphics.Clear(colorEmpty);
// The tray band starts at row diceRow-1 and is 1+boardSize-diceRow rows tall, for example rows 7
// and 8 on a board of 9 with diceRow 8.
gameGraphics.FillRectangle(new System.Drawing.SolidBrush(colorUnusedEmpty), 0, (diceRow - 1) * gridSpacing, boardSize * gridSpacing, (1 + boardSize - diceRow) * gridSpacing);
for (i = 0; i <= boardSize; i++){
gameGraphics.DrawLine(gridPen, 0, i * gridSpacing, boardSize * gridSpacing, i * gridSpacing);
}
for (i = 0; i <= boardSize; i++){
gameGraphics.DrawLine(gridPen, i * gridSpacing, 0, i * gridSpacing, boardSize * gridSpacing);
}
for (int x = 0; x < boardSize; x++){
for (int y = 0; y < boardSize; y++){
if (gameBoard[x,y] != ' '){
displayLetter(gameGraphics, x, y, gameBoard[x,y], false);
}
}
}
}

/// <summary>
/// Resets the window to its idle look before any game: it applies colours, builds an empty 9 or 12
/// board, hides the floating image and blanks the labels.
/// </summary>
public static void displayInitialize(){
setDisplayVisibility(false);
common.gameMainWindow.BackColor = colors.back;
colors.setFormForeColor(common.gameMainWindow, colors.fore);
common.gameMainWindow.gameBoard.Visible = true;
clearGameBoard();
displayGameBoard();
common.gameMainWindow.timeLeft.Text = "";
common.gameMainWindow.score.Text = "";
common.gameMainWindow.animation.Visible = false;
common.toolBar.Buttons[6].Visible = false;
common.toolBar.Buttons[7].Visible = false;
}

/// <summary>
/// Paints one cell. Highlighted dice use the accent image; other cells are coloured by whether they
/// lie in the tray and whether they hold a letter.
/// </summary>
private static void displayLetter(System.Drawing.Graphics g, int xIndex, int yIndex, char letter, bool highlighted){
int x = (xIndex * gridSpacing) + 1;
int y= (yIndex * gridSpacing) + 1;
System.Drawing.SizeF size;
System.Drawing.Color backColor;
System.Drawing.Rectangle rect;
System.Drawing.Bitmap dieBitmap;

if(highlighted){
dieBitmap = dieBitmapAccent;
backColor = colorAccent;
}else{
if (yIndex >= diceRow - 1){
if (letter == ' '){
backColor = colorUnusedEmpty;
}else{
backColor = colorUnused;
}
}else{
if (letter == ' '){
backColor = colorEmpty;
}else{
backColor = colorNormal;
}
}
if (yIndex >= diceRow - 1){
dieBitmap = dieBitmapUnused;
}else{
dieBitmap = dieBitmapNormal;
}
}
// The fill sits inside the grid lines, starting 2 pixels in from the cell corner and gridSpacing-2
// wide.
rect = new System.Drawing.Rectangle(x + 1, y + 1, gridSpacing - 2, gridSpacing - 2);
using (System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(backColor)){g.FillRectangle(backBrush, rect);}
if (letter != ' '){
g.DrawImage(dieBitmap,x+1,y+1);
size = g.MeasureString(letter.ToString(),gameFont);
// The die-text brush is used only on the normal die colour; tray and highlighted dice use black
// text.
g.DrawString(
convertWildCard(letter).ToString(),
gameFont,
(backColor == colorNormal ? dieForeBrush : blackBrush),
x + (gridSpacing - size.Width) / 2,
y + ((gridSpacing - 1) - size.Height) / 2
);
}
// Only the changed cell is marked for repaint.
common.gameMainWindow.gameBoard.Invalidate(rect);
}

/// <summary>
/// Shows the selected die's letter value in the score label; wildcards show 0.
/// </summary>
private static void displayLetterValue(){
if (selectedBoardX == -1){return;}
char letter = gameBoard[selectedBoardX, selectedBoardY];
if (letter == '?' || letter == '#'){
common.gameMainWindow.score.Text = "Letter = 0";
return;
}
common.gameMainWindow.score.Text = "Letter = " + dice.letterScore(letter);
}

private static void displayScore(){
common.gameMainWindow.score.Text = "Score = " + calculateScore();
}

/// <summary>
/// Ends the current board. Clearing paused lets the clock count again if this is a retest after a
/// bad word, and gameOver then scores the board or enters a fix-up mode.
/// </summary>
public static void doneClick(object sender){
autoSaveLogEvent(logEventTypes.doneClick, "");
clearHighlight();
doneButton.flashing = false;
paused = false;
gameOver(false);
}

/// <summary>
/// While running, gameRunning is cleared first so gameOver treats the board as the last one. When
/// no game is running, the results of the last game are shown if it had players.
/// </summary>
public static void endGameClick(){
if (common.gameRunning){
common.gameRunning = false;
gameOver(false);
}else{
if (numPlayers > 0){
results.show();
}
}
}

/// <summary>
/// Logs the press first, so a replay repeats it before boardClick runs.
/// </summary>
public static void gameBoardMouseDown(int x, int y){
if (!common.gameRunning){return;}
// The format "0000;-000" keeps each coordinate four characters wide even when negative, for
// example -5 becomes "-005", which matches the fixed columns autoSaveProcessEvents parses.
autoSaveLogEvent(logEventTypes.gameBoardMouseDown, x.ToString("0000;-000") + y.ToString("0000;-000"));
gameMouseDown = true;
gameMouseDrag = false;
boardClick(x,y);
}

/// <summary>
/// While dragging, the floating image follows the pointer. It is clamped so its centre stays at
/// least half a cell inside the board.
/// </summary>
public static void gameBoardMouseMove(int x, int y){
int boardX;
int boardY;
int animX;
int animY;

if (!common.gameRunning){return;}
if (gameMouseDown){
if (gameMouseDrag){
animX = System.Math.Min(System.Math.Max(x, gridSpacingHalf), common.gameMainWindow.gameBoard.Width - gridSpacingHalf);
animY = System.Math.Min(System.Math.Max(y, gridSpacingHalf), common.gameMainWindow.gameBoard.Height - gridSpacingHalf);
common.gameMainWindow.animation.Left = common.gameMainWindow.gameBoard.Left + animX - gridSpacingHalf;
common.gameMainWindow.animation.Top = common.gameMainWindow.gameBoard.Top + animY - gridSpacingHalf;
}else{
if (selectedBoardX != -1){
boardX = boardPosition(x);
boardY = boardPosition(y);
// A drag starts only when the pointer leaves the selected die's cell. Only this first move is
// logged, because later moves do not change the board.
if (boardX != selectedBoardX || boardY != selectedBoardY){
gameMouseDrag = true;
autoSaveLogEvent(logEventTypes.gameBoardMouseMove, x.ToString("0000;-000") + y.ToString("0000;-000"));
animationStart(selectedBoardX, selectedBoardY, gameBoard[selectedBoardX, selectedBoardY]);
// The origin cell is painted empty while the die travels; animationEnd or the drop repaints it.
displayLetter(gameGraphics,selectedBoardX, selectedBoardY, ' ', false);
common.gameMainWindow.animation.Left = common.gameMainWindow.gameBoard.Left + x - gridSpacingHalf;
common.gameMainWindow.animation.Top = common.gameMainWindow.gameBoard.Top + y - gridSpacingHalf;
}
}else{
// Moving with the button down but nothing selected drops the pressed state.
gameMouseDown = false;
}
}
}
}

/// <summary>
/// Every release is logged. When a drag is active, the drop point is clamped half a cell inside the
/// board, which keeps boardPosition's result between 0 and boardSize-1, and it is then handled as a
/// click.
/// </summary>
public static void gameBoardMouseUp(int x, int y){
autoSaveLogEvent(logEventTypes.gameBoardMouseUp, x.ToString("0000;-000") + y.ToString("0000;-000"));
// A release after the game stopped cancels the drag, so it changes nothing.
if (!common.gameRunning){gameMouseDrag = false;}
gameMouseDown = false;
if (gameMouseDrag){
x = System.Math.Min(System.Math.Max(x, gridSpacingHalf), common.gameMainWindow.gameBoard.Width - gridSpacingHalf);
y = System.Math.Min(System.Math.Max(y, gridSpacingHalf), common.gameMainWindow.gameBoard.Height - gridSpacingHalf);
common.gameMainWindow.animation.Visible = false;
boardClick(x,y);
gameMouseDrag = false;
}
}

/// <summary>
/// Checks and scores the current board. checkGame true only reports problems. Otherwise, a split
/// board or bad word with time left resumes play, and with time up enters a fix-up mode; a board
/// that passes is scored and recorded, and a new board is dealt or the game ends.
/// </summary>
public static void gameOver(bool checkGame){
int i, j;
int boardScore;
int boardPenalty;
int scoreDelta;
string badWord;

// A drag in progress is cancelled first, so its die returns to its cell before the checks read the
// board.
if(gameMouseDrag){
animationEnd();
}
setDisplayVisibility(false);
if (selectedBoardX >= 0){
displayLetter(gameGraphics,selectedBoardX, selectedBoardY,  gameBoard[selectedBoardX, selectedBoardY],false);
selectedBoardX = -1;
}
displayScore();
common.gameMainWindow.gameClock.Enabled = false;
common.gameMainWindow.timeLeft.Text = "Checking";
common.gameMainWindow.score.Text = "";
if (invalidBoard()){
// With time left the player just keeps playing. fixInvalidBoard is cleared so the next check shows
// its message again.
if(secondsLeft > 0){        		setDisplayVisibility(true);
fixInvalidBoard = false;
common.gameMainWindow.gameClock.Enabled = true;
common.gameRunning = true;
return;
}
// With time up, boardClick now keeps only the clicked group, then calls gameOver again.
common.gameMainWindow.timeLeft.Text = "Pick words";
fixInvalidBoard = true;
common.gameMainWindow.gameBoard.Visible = true;
return;
}
fixInvalidBoard = false;
// badSpelling has already highlighted the failing word. '#' is shown as '?' in the message.
if(badSpelling(out badWord)){
badWord = badWord.Replace('#','?');
if(secondsLeft > 0){
common.playSound(common.sounds.badResult);
if (!autoSave.inputOpen){
System.Windows.Forms.MessageBox.Show("'" + badWord + "' is not defined in the game's dictionary.  Either add this word to the dictionary using the editor, remove the word from the board.");
}
setDisplayVisibility(true);
common.gameMainWindow.gameClock.Enabled = true;
common.gameRunning = true;
return;
}
// With time up, play pauses in fix-bad-word mode. Clicks remove dice, and the Done button runs
// gameOver again.
fixBadWord = true;
common.gameMainWindow.timeLeft.Text = "Fix bad word";
common.playSound(common.sounds.badResult);
if (!autoSave.inputOpen){
System.Windows.Forms.MessageBox.Show("'" + badWord + "' is not defined in the game's dictionary.  Either add this word to the dictionary using the editor, or click on the letters to remove the word from the board.  Click 'Ready' when ready to retest the game results.");
}
common.gameMainWindow.gameBoard.Visible = true;
doneButton.visible = true;
paused = true;
common.gameMainWindow.gameClock.Enabled = true;
return;
}
// A passing check shows a message and play simply resumes.
if(checkGame){
if (!autoSave.inputOpen){
System.Windows.Forms.MessageBox.Show("Everything checks!");
}
setDisplayVisibility(true);
common.gameMainWindow.gameClock.Enabled = true;
displayScore();
return;
}
common.gameMainWindow.gameBoard.Visible = true;
common.gameMainWindow.gameClock.Enabled = false;
common.gameMainWindow.timeLeft.ForeColor = colors.fore;
// In the single-board game type, the first scored board ends the game even with time left.
if (common.gameRunning && (options.gameType == options.gameTypes.gameOver)){
secondsLeft = 0;
common.gameRunning = false;
common.gameMainWindow.timeLeft.Text = "Game Over";
} else {
if (secondsLeft <= 0){
secondsLeft = 0;
common.gameRunning = false;
}
common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
}
boardScore = calculateScore();
boardPenalty = calculatePenalty();
scoreDelta = boardScore - boardPenalty;
// A board worth less than its tray penalty adds nothing; the total score never drops. For example,
// 12 points against a 15 penalty leaves the score unchanged.
if (scoreDelta > 0){score = score + scoreDelta;}
common.gameMainWindow.score.Text = "Game Score = " + score;
for (i = 0; i < boardSize; i++){
for (j = 0; j <= (diceRow -2); j++){
if (gameBoard[i,j] == '?'){
// After spelling succeeds, the first surviving pair gives the letters shown for '?'
// (wildCardLetters[0]) and '#' (wildCardLetters[1]).
displayLetter(gameGraphics,i,j,wildCardLetters[0],true);
}else if (gameBoard[i,j] == '#'){
displayLetter(gameGraphics,i,j, wildCardLetters[1],true);
}
}
}
// Wildcard pairs that passed spelling are stored with the board. The first pair is what the loop
// above displayed.
savePlayerResults(boardSize, diceRow, gameBoard,score,boardScore,boardPenalty,letters,wildCardLetters);
if (!common.gameRunning || (options.gameType == options.gameTypes.gameOver)){
common.gameMainWindow.timeLeft.Text = "Game Over";
common.gameRunning = false;
}else{
newBoardButton.visible = true;
newBoardButton.flashing = true;
// In frantic games a board netting more than 20 adds half its net as seconds; for example, a net
// of 30 adds 15.
if (options.gameType == options.gameTypes.franticGame && scoreDelta > 20){secondsLeft += scoreDelta / 2;}
if (secondsLeft <= 0){
newBoardButton.visible = false;
newBoardButton.flashing = false;
common.gameMainWindow.timeLeft.Text = "Game Over";
common.gameMainWindow.gameClock.Enabled = false;
common.gameMainWindow.score.Text = "Score = " + score;
common.gameRunning = false;
}else{
common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
// paused is set so getNewBoard deals the next board without charging five seconds.
paused = true;
common.gameMainWindow.gameClock.Enabled = true;
getNewBoard();
}
}
// When the first player's game ends in a two-player game, the second player starts with a fresh
// score and time. setupNewBoard then copies the first player's boards in order.
if (!common.gameRunning && options.gameMode == options.gameModes.twoPlayer && currentPlayer == 0){
currentPlayer = 1;
setDisplayVisibility(false);
System.Windows.Forms.MessageBox.Show("Player 2 - Hit OK when ready to start game.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
setDisplayVisibility(true);
score = 0;
common.gameMainWindow.score.Text = score.ToString();
common.gameRunning = true;
setGameTime();
setupNewBoard("");
startNewBoard();
}else{
// When the game is over for good, the log is closed and deleted and the results are shown.
if(!common.gameRunning){
autoSave.closeWrite();
autoSave.delete();
results.show();
}
}
}

/// <summary>
/// Deals the next board. Asking for one while not paused costs five seconds; for example, 30
/// seconds left becomes 25, and 4 seconds left ends the game instead of dealing.
/// </summary>
private static void getNewBoard(){
noUnusedLetters = false;
needRedraw = false;
doneButton.flashing = false;
redrawButton.flashing = false;
newBoardButton.flashing = false;
if (!paused){
secondsLeft -= 5;
if (secondsLeft <= 0){
secondsLeft = 0;
common.gameRunning = false;
gameOver(false);
return;
}
}else{
paused = false;
}
setupNewBoard("");
startNewBoard();
}

public static void help(){
common.help("Bobbage");
return;
}

/// <summary>
/// Paints a word of the given length from (x,y) with the accent colour, and records it for
/// clearHighlight.
/// </summary>
private static void highlightWord(int x, int y, directions direction, int letters){
int i;

if (direction == directions.H){
for (i = 0; i < letters; i++){
displayLetter(gameGraphics,x + i, y, gameBoard[x + i, y],true);
}
}else{
for (i = 0; i < letters; i++){
displayLetter(gameGraphics,x, y+ i, gameBoard[x, y + i],true);
}
}
highlightX = x;
highlightY = y;
highlightDirection = direction;
highlightLetters = letters;
}

/// <summary>
/// Wraps the four board buttons, ties their clicks to the handlers here, and gives each its picture
/// and hover text. It must run before any method that sets their visible or flashing state.
/// </summary>
public static void initialize(){
newBoardButton = new ttButton(common.gameMainWindow.newBoardButton);
newBoardButton.click += new ttButton.clickEventHandler(newBoardClick);
System.Drawing.Bitmap bmp;
// Windows 320 pixels wide or less get the small pictures.
if (common.gameMainWindow.Width <= 320){
bmp = common.getBitmap("NewBoard_small.bmp");
}else{
bmp = common.getBitmap("NewBoard_large.bmp");
}
// The picture's top-left pixel sets its transparent colour.
newBoardButton.imageTransparentColor = bmp.GetPixel(0,0);
newBoardButton.image = bmp;
newBoardButton.hoverHelp = "Draw new board";

redrawButton = new ttButton(common.gameMainWindow.redrawButton);
redrawButton.click += new ttButton.clickEventHandler(redrawClick);
if (common.gameMainWindow.Width <= 320){
bmp = common.getBitmap("Resize_small.bmp");
}else{
bmp = common.getBitmap("Resize_large.bmp");
}
redrawButton.imageTransparentColor = bmp.GetPixel(0,0);
redrawButton.image = bmp;
redrawButton.hoverHelp = "Redraw and/or resize board";

checkButton = new ttButton(common.gameMainWindow.checkButton);
checkButton.click += new ttButton.clickEventHandler(checkClick);
if (common.gameMainWindow.Width <= 320){
bmp = common.getBitmap("Check_small.bmp");
}else{
bmp = common.getBitmap("Check_large.bmp");
}
checkButton.imageTransparentColor = bmp.GetPixel(0,0);
checkButton.image = bmp;
checkButton.hoverHelp = "Check words";

doneButton = new ttButton(common.gameMainWindow.doneButton);
doneButton.click += new ttButton.clickEventHandler(doneClick);
if (common.gameMainWindow.Width <= 320){
bmp = common.getBitmap("DoneFlag_small.bmp");
}else{
bmp = common.getBitmap("DoneFlag_large.bmp");
}
doneButton.imageTransparentColor = bmp.GetPixel(0,0);
doneButton.image = bmp;
doneButton.hoverHelp = "Done with this board";
}

/// <summary>
/// Returns true when the play area holds more than one connected group. The first filled cell,
/// scanning down each column from the left, seeds a flood fill, and any filled cell left unmarked
/// proves a split. An empty play area counts as valid.
/// </summary>
private static bool invalidBoard(){
int iStart;
int jStart;
int x;
int y;

iStart =-1; jStart =-1;
resetCheckBoard();
for (x = 0; x < boardSize; x++){
for (y = 0; y < (diceRow - 1);y++){
if (gameBoard[x,y] != ' '){
iStart = x;jStart = y;
break;
}
}
if (iStart >= 0){break;}
}
if (iStart <0){return false;}
checkBoard(iStart,jStart);
for (x = 0; x < (boardSize); x++){
for (y = 0; y < (diceRow - 1); y++){
if (gameBoard[x,y] != ' '){
if (!gameBoardCheck[x,y]){
// The message and sound come only on the first detection. Later checks in fix mode stay silent.
if(!fixInvalidBoard){
common.playSound(common.sounds.badResult);
if (!autoSave.inputOpen){
if (secondsLeft > 0){
System.Windows.Forms.MessageBox.Show("Your game board is invalid.  All letters must be connected.");
}else{
System.Windows.Forms.MessageBox.Show("your game board is invalid.  Click on the group of words you wish to keep.");
}
}
fixInvalidBoard = true;
}
return true;
}
}
}
}
return false;
}

/// <summary>
/// Resets origGameBoardWidth so gridSpacing is taken from the new picture-box width, then rebuilds
/// and redraws the board at its current size.
/// </summary>
public static void mainWindowResized(){
if (common.gameMainWindow == null){return;}
if (checkButton != null){checkButton.resize(common.gameMainWindow.checkButton);}
if (redrawButton != null){redrawButton.resize(common.gameMainWindow.redrawButton);}
if (doneButton != null){doneButton.resize(common.gameMainWindow.doneButton);}
if (newBoardButton != null){newBoardButton.resize(common.gameMainWindow.newBoardButton);}
origGameBoardWidth = 0;
setBoardSize(boardSize);
displayGameBoard();
}

/// <summary>
/// Records the current board as abandoned, with 0 score, 0 penalty and "??" as wildcards, before
/// dealing a new one.
/// </summary>
public static void newBoardClick(object sender){
autoSaveLogEvent(logEventTypes.newBoardClick, "");
savePlayerResults(boardSize, diceRow, gameBoard,score,0,0,letters,"??");
getNewBoard();
}

/// <summary>
/// Only local games can pause. The board is hidden while the message box waits, and clockTick
/// counts nothing while paused is set.
/// </summary>
public static void pauseGame(){
if ((options.gameMode == options.gameModes.host) || (options.gameMode == options.gameModes.client)){
return;
}
if (!common.gameRunning){
return;
}
paused = true;
setDisplayVisibility(false);
System.Windows.Forms.MessageBox.Show("Hit OK when ready to resume.");
setDisplayVisibility(true);
common.gameMainWindow.Show();
paused = false;
}

/// <summary>
/// Finds the bounding box of all play letters and counts tray letters. It then rebuilds the board
/// at 12 or 9 so the letters are recentred with room around them.
/// </summary>
public static void redrawClick(object sender){
autoSaveLogEvent(logEventTypes.redrawClick, "");
redrawButton.flashing = false;
int column;
int row;
int minRow = -1;
int maxRow = -1;
int minColumn = -1;
int maxColumn = -1;
int rows;
int columns;
int lettersCount;
int neededSpace;

for (column = 0; column < boardSize; column++){
for (row = 0; row < diceRow - 1; row++){
if (gameBoard[column,row] != ' '){
if(minRow < 0){minRow = row;}else{minRow = System.Math.Min(minRow, row);}
if(maxRow < 0){maxRow = row;}else{maxRow = System.Math.Max(maxRow, row);}
if(minColumn < 0){minColumn = column;}else{minColumn = System.Math.Min(minColumn, column);}
if(maxColumn < 0){maxColumn = column;}else{maxColumn = System.Math.Max(maxColumn, column);}
}
}
}
// With no play letters all bounds stay -1, giving 1 row and 1 column. changeBoardSize then has no
// block to move.
rows = (maxRow - minRow) + 1;
columns = (maxColumn - minColumn) + 1;
lettersCount = 0;
for (column = 0; column < boardSize; column++){
for (row = diceRow - 1; row < boardSize; row++){
if (gameBoard[column,row] != ' '){
lettersCount++;
}
}
}
// More than nine tray letters leave 5 rows for the block, otherwise 6. For example, a block 6 rows
// tall with 10 tray letters forces the 12 board. So do more than 7 columns or more than 18 tray
// letters.
neededSpace = (7 - ((lettersCount > 9) ? 2:1));
if (rows > neededSpace || columns > 7 || lettersCount > 18){
changeBoardSize(12,minRow,maxRow,minColumn,maxColumn);
}else{
changeBoardSize(9,minRow,maxRow,minColumn,maxColumn);
}
checkNeedRedraw();
}

/// <summary>
/// Moves a play die into the tray. Vowels and wildcards take the first free tray cell from the top
/// left, and consonants take the last free cell from the bottom right, matching sortAndDisplayDice.
/// </summary>
private static void removeBoardDie(int x, int y){
int i;
int j;

if ("?#AEIOUY".IndexOf(gameBoard[x,y]) >= 0){
for (j = (diceRow - 1); j < boardSize; j++){
for (i = 0; i < boardSize; i++){
if (gameBoard[i,j] == ' '){
gameBoard[i,j] = gameBoard[x,y];
gameBoard[x,y] = ' ';
displayLetter(gameGraphics,x,y, ' ',false);
animationDo(x, y, i, j, gameBoard[i,j]);
return;
}
}
}
}else{
for (j = boardSize - 1; j >= (diceRow - 1); j--){
for (i = boardSize - 1; i >= 0; i--){
if (gameBoard[i,j] == ' '){
gameBoard[i,j] = gameBoard[x,y];
gameBoard[x,y] = ' ';
animationDo(x, y, i, j, gameBoard[i,j]);
displayLetter(gameGraphics,x,y, ' ',false);
return;
}
}
}
}
// The tray is full, so the board is redrawn, which may grow it. If the size changed, the move is
// tried again on the larger tray.
i = boardSize;
redrawClick(redrawButton);
if (i != boardSize){
removeBoardDie(x,y);
}else{
// A 9 board with a two-row tray grows to 12, keeping play rows 0 to 6 and columns 0 to 8, which is
// the whole play area, then the move is retried.
if (boardSize == 9 && diceRow == 8){
changeBoardSize(12, 0, 6, 0, 8);
removeBoardDie(x, y);
}else{
// Otherwise a one-row tray gains a second row: the last play row becomes tray, is repainted as
// such, and the move is retried.
diceRow = (boardSize - 1);
j = diceRow - 1;
for (i = 0; i < boardSize; i++){
displayLetter(gameGraphics,i, j, gameBoard[i,j],false);
}
removeBoardDie(x,y);
}
}
}

/// <summary>
/// Shrinks a two-row tray to one row when the upper tray row's letters fit into the bottom row's
/// empty cells; the tray is then re-sorted into the bottom row. With the upper row already empty,
/// that row simply returns to the play area.
/// </summary>
private static void removeDiceRow(){
string tempString;
int lettersRemaining;
int spacesAvailable;
int i;
int row;

lettersRemaining = 0;
spacesAvailable = 0;
if (diceRow < boardSize){
for (i = 0; i < boardSize; i++){
if (gameBoard[i,diceRow - 1] != ' '){lettersRemaining++;}
}
for (i = 0; i < boardSize; i++){
if (gameBoard[i,boardSize - 1] == ' '){spacesAvailable++;}
}
if (lettersRemaining > 0){
if (lettersRemaining <= spacesAvailable){
tempString = "";
for(i = 0; i < boardSize; i++){
for(row = diceRow - 1; row < boardSize; row++){
if (gameBoard[i,row] != ' '){
tempString = tempString + gameBoard[i,row].ToString();
gameBoard[i,row] = ' ';
}
}
}
diceRow = boardSize;
sortAndDisplayDice(tempString);
for(i = 0; i < boardSize; i++){
displayLetter(gameGraphics, i, boardSize - 2, ' ', false);
displayLetter(gameGraphics, i, boardSize - 1, gameBoard[i ,boardSize - 1], false);
}
}
}else{
diceRow = boardSize;
for (i = 0; i < boardSize; i++){
displayLetter(gameGraphics, i, diceRow - 2, ' ', false);
}
}
}
}

/// <summary>
/// Clears flood-fill marks over the play area only, the same cells checkBoard can mark.
/// </summary>
private static void resetCheckBoard(){
int x;
int y;

for (x = 0; x < boardSize; x++){
for (y = 0; y < (diceRow - 1); y++){
gameBoardCheck[x,y] = false;
}
}
}

/// <summary>
/// Appends one board record for the current player: size, tray start, a copy of the visible grid,
/// letters, wildcard pairs, board score and penalty. The player's running total is also set to
/// score.
/// </summary>
public static void savePlayerResults(int boardSize, int diceRow, char[,] gameBoard, int score, int boardScore, int boardPenalty, string letters, string wildCardLetters){
int x;
int y;
// The new board goes in the next free slot, numBoards, which is then advanced.
int b = player[currentPlayer].numBoards;

player[currentPlayer].boards[b].boardSize = boardSize;
player[currentPlayer].boards[b].diceRow = diceRow;
player[currentPlayer].boards[b].boardScore = boardScore;
player[currentPlayer].boards[b].boardPenalty = boardPenalty;
// A fresh boardSize by boardSize copy is stored, so later changes to the live board do not alter
// the record.
player[currentPlayer].boards[b].gameBoard = new char[boardSize,boardSize];
for(x=0;x<boardSize;x++){
for(y=0;y<boardSize;y++){
player[currentPlayer].boards[b].gameBoard[x,y] = gameBoard[x,y];
}
}
player[currentPlayer].boards[b].letters = letters;
player[currentPlayer].boards[b].wildCardLetters = wildCardLetters;
player[currentPlayer].numBoards = player[currentPlayer].numBoards + 1;
player[currentPlayer].score = score;
}

/// <summary>
/// Lays out the board for newSize cells per side. It derives gridSpacing and rebuilds the board
/// picture, the floating image, the three die images and the font, all of which depend on cell size
/// or colours.
/// </summary>
private static void setBoardSize(int newSize){
int imageSquareSize;
colorNormal = colors.dieBack;
dieForeBrush = new System.Drawing.SolidBrush(colors.dieFore);
// The width is taken once and reused, because the picture box is then set to
// gridSpacing*newSize+1. For example, 300 wide at 12 gives 25 per cell and a 301 box, while 300 at
// 9 gives 33 and a 298 box; without the saved width, 298 at 12 would shrink cells to 24.
if(origGameBoardWidth == 0){
origGameBoardWidth = common.gameMainWindow.gameBoard.Width;
}
boardSize = newSize;
gridSpacing = origGameBoardWidth / boardSize;
gridSpacingHalf = gridSpacing / 2;
imageSquareSize = (gridSpacing * newSize) + 1;
common.gameMainWindow.gameBoard.Visible = false;
gameBitmap = new System.Drawing.Bitmap(imageSquareSize, imageSquareSize);
gameGraphics = System.Drawing.Graphics.FromImage(gameBitmap);
common.gameMainWindow.gameBoard.Image = gameBitmap;
animBitmap = new System.Drawing.Bitmap(gridSpacing+1, gridSpacing+1);
animGraphics = System.Drawing.Graphics.FromImage(animBitmap);
common.gameMainWindow.animation.Width = animBitmap.Width;
common.gameMainWindow.animation.Height = animBitmap.Height;
common.gameMainWindow.animation.Image = animBitmap;
dieGraphicsInitialize(ref dieGraphicsAccent,ref dieBitmapAccent, colorAccent,colorEmpty);
dieGraphicsInitialize(ref dieGraphicsNormal,ref dieBitmapNormal, colorNormal,colorEmpty);
dieGraphicsInitialize(ref dieGraphicsUnused,ref dieBitmapUnused, colorUnused,colorUnusedEmpty);
gameFont = common.scaledFont(gameGraphics, "X", gridSpacing, gridSpacing);
common.gameMainWindow.gameBoard.Width = imageSquareSize;
common.gameMainWindow.gameBoard.Height = imageSquareSize;
// When the new-board and redraw buttons share a top edge, the board is centred in the window.
// Otherwise it is centred in the space left of the new-board button.
if(newBoardButton.top == redrawButton.top){
common.gameMainWindow.gameBoard.Left = (common.gameMainWindow.ClientSize.Width - common.gameMainWindow.gameBoard.Width) / 2;
}else{
common.gameMainWindow.gameBoard.Left = (newBoardButton.left - 2 - common.gameMainWindow.gameBoard.Width) / 2;
}
common.gameMainWindow.gameBoard.Visible = true;
}

/// <summary>
/// The board and all four buttons are shown or hidden together.
/// </summary>
private static void setDisplayVisibility(bool visibility){
common.gameMainWindow.gameBoard.Visible = visibility;
doneButton.visible = visibility;
redrawButton.visible = visibility;
checkButton.visible = visibility;
newBoardButton.visible = visibility;
}

/// <summary>
/// Frantic games always start at 60 seconds and earn more by scoring; other types use the option
/// setting.
/// </summary>
private static void setGameTime(){
if (options.gameType != options.gameTypes.franticGame){
secondsLeft = options.secondsInGame;
}else{
secondsLeft = 60;
}
}

/// <summary>
/// Picks the letters for a new board, then clears and redraws the board and deals the letters into
/// the tray with an animation. Letters come from the first source that applies: the autosave log,
/// the replay list, the first player's matching board in two-player games, a typed-in board, or
/// random rolls within the option limits.
/// </summary>
private static void setupNewBoard(string lettersValue){
int x;
int y;
char letter;

int maxValue = 0;
int numVowels = 0;
bool validWord;
bool validLetters;
bool validVowels;
int numLoops;
bool autoSaveError = false;

letters = lettersValue;
// While resuming, the next log line is this board's letters. A missing line switches to new
// letters and to appending to the log.
if(autoSave.inputOpen){
if (autoSave.read(out letters)){
maxValue = calculateLetterValues(letters);
replayLetters[replayLettersCount++] = letters;
}else{
autoSaveError = true;
}
}
if (autoSaveError || !autoSave.inputOpen){
if (replayLastGame && replayLettersIndex < replayLettersCount){
letters = replayLetters[replayLettersIndex++];
if (replayLettersIndex >= replayLettersCount){
replayLastGame = false;
}
maxValue = calculateLetterValues(letters);
}else{
// The second player gets the board the first player had at the same position, for example the
// first player's third board while the second player has played two.
if (options.gameMode == options.gameModes.twoPlayer && currentPlayer == 1 && player[0].numBoards > player[1].numBoards){ // copy player1's new board for player 2
letters = player[0].boards[player[1].numBoards].letters;
maxValue = calculateLetterValues(letters);
}else{
if (options.gameMode != options.gameModes.client){
// A typed-in board is used once, the option is cleared, and the game is marked to keep no
// statistics. Cancelling the entry rolls random letters instead.
if (options.enterBoard){
options.enterBoard = false;
if (!(enterBoard.ask(out letters))){
letters = dice.roll();
}
maxValue = calculateLetterValues(letters);
noStats = true;
}else{
numLoops = 0;
do{
letters = dice.roll();
// A roll is accepted only with no Q, or with exactly one Q plus a U or a wildcard to go with it.
validWord = letters.IndexOf('Q') < 0 || (letters.IndexOf('Q') >= 0 && letters.IndexOf('Q') == letters.LastIndexOf('Q') && (letters.IndexOf('U') >= 0 || letters.IndexOf('?') >= 0 || letters.IndexOf('#') >= 0));
numVowels = 0;
maxValue = calculateLetterValues(letters);
for (x = 0; x < letters.Length; x++){
letter = letters[x];
if ("?#AEIOUY".IndexOf(letter) >= 0){numVowels++;}
}
validVowels = numVowels >= options.minVowelsLimit && numVowels <= options.maxVowelsLimit;
validLetters = maxValue >= options.minLetterValuesLimit && maxValue <= options.maxLetterValuesLimit;
// The current roll's vowel count and value are shown while the search runs.
common.gameMainWindow.timeLeft.Text = "Vowels=" + numVowels;
common.gameMainWindow.timeLeft.Refresh();
common.gameMainWindow.score.Text = "Value=" + maxValue;
common.gameMainWindow.score.Refresh();
if(validWord && validVowels && validLetters){break;}
}while(numLoops++ <= 1000);
// After about a thousand failed rolls the last roll is kept and a warning is shown, unless a log
// is being replayed.
if(numLoops > 1000 && !autoSave.inputOpen){
System.Windows.Forms.MessageBox.Show("Warning -- unable to find letters matching option settings.");
}
}
}
}
// Letters chosen on this path are appended to the replay list.
replayLetters[replayLettersCount++] = letters;
}
}
selectedBoardX = -1;
highlightX = -1;
clearGameBoard();
if(!common.gameMainWindow.gameBoard.Visible){
setDisplayVisibility(true);
}
displayGameBoard();
// After a failed log read the log is switched to appending; otherwise these letters are written to
// the log as the board's line.
if (autoSaveError){
autoSave.closeRead();
autoSave.openAppend();
}else{
autoSaveStartNewBoard(letters);
}
sortAndDisplayDice(letters);
for (y = diceRow - 1; y < boardSize; y++){
for (x = 0; x < boardSize; x++){
if (gameBoard[x,y] != ' '){
// Each tray die slides in from the top-left cell to its place.
animationDo(0,0, x, y, gameBoard[x, y]);
}
}
}
common.gameMainWindow.score.Text = "Letter values = " + maxValue;
noUnusedLetters = false;
needRedraw = false;
newBoardButton.flashing = false;
}

/// <summary>
/// A replay starts reading the saved boards from the first one and keeps no statistics. A new game
/// starts an empty replay list, and statistics stay off only while resuming a log.
/// </summary>
private static void setupNewGame(){
if (replayLastGame){
replayLettersIndex = 0;
noStats = true;
}else{
replayLettersCount = 0;
if (!autoSave.inputOpen){
noStats = false;
}
}
setupNewBoard("");
}

/// <summary>
/// Places letters into the tray array without drawing; callers repaint. Vowels and wildcards go
/// sorted from the left of row diceRow-1, and consonants go sorted from the right end of the last
/// row leftward, wrapping up a row. For example, "TAQE" on a 9 board with diceRow 8 puts A and E at
/// columns 0 and 1 of row 7, and Q and T at columns 7 and 8 of row 8.
/// </summary>
private static void sortAndDisplayDice(string letters){
int i;
int x;
int y;
char c;
string specialDice = "";
string normalDice = "";

for (i = 0; i < letters.Length; i++){
c = letters[i];
if ("?#AEIOUY".IndexOf(c) >= 0){
specialDice += c;
}else{
normalDice+= c;
}
}

sortString(ref specialDice);
sortString(ref normalDice);

x = 0;
y = diceRow - 1;
for (i = 0; i < specialDice.Length; i++){
gameBoard[x++,y] = specialDice[i];
if (x >= boardSize){
x = 0;
y += 1;
}
}

x = boardSize - 1;
y = boardSize - 1;
for (i = normalDice.Length - 1; i >= 0; i--){
gameBoard[x--,y] = normalDice[i];
if (x < 0){
x = boardSize - 1;
y -= 1;
}
}
}

/// <summary>
/// Sorts characters by code, so '#' comes before '?' and both come before letters. Each
/// out-of-order neighbour pair is swapped and the smaller one is moved back to its place; for
/// example "DBA" becomes "BDA", then "BAD", then "ABD".
/// </summary>
private static void sortString(ref string stringToSort){
int i;
int j;
char swap;

char[] chars = stringToSort.ToCharArray();
for (i = 0; i < chars.Length-1; i++){
if (chars[i] > chars[i + 1]){
swap = chars[i];chars[i] = chars[i + 1];chars[i + 1] = swap;
for (j = i; j > 0; j--){
if (chars[j] >= chars[j - 1]){
break;
}
swap = chars[j];chars[j] = chars[j - 1];chars[j - 1] = swap;
}
}
}
stringToSort = new string(chars);
}

/// <summary>
/// Builds one empty players entry per player, sets the time and score, and starts the first board.
/// When a log is open, its events are replayed before play continues.
/// </summary>
private static void startGame(){
player = new players[numPlayers];
for (int n = 0; n < numPlayers; n += 1){
player[n] = new players();
}
setGameTime();
score = 0;
startNewBoard();
if (autoSave.inputOpen){
autoSaveProcessEvents();
}
}

/// <summary>
/// Starts a local game. It asks before abandoning a running game, sets up or resumes the autosave
/// log, sets the player count, then deals and starts the first board.
/// </summary>
public static void startGameClick(){
if ((options.gameMode == options.gameModes.host) || (options.gameMode == options.gameModes.client)){
return;
}
if (common.gameRunning){
// Answering No closes the log's reader and writer and returns without starting.
if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show("Are you sure you want to abort the current game, and start a new one?",common.gameName,System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)){
autoSave.closeRead();
autoSave.closeWrite();
return;
}
}
// Each trial game is counted; past two the game is not set up or started, and the last game stays as it was.
if (!registration.checkTrialVersion()){
return;
}
common.gameRunning = false;
common.gameMainWindow.gameClock.Enabled = false;
secondsLeft = 0;
// Runs before autoSaveRestoreGame. While resuming, the reader is still open, so this leaves the
// log untouched.
autoSaveStartGame();
// A resumed game reloads its options from the log and keeps no statistics.
if (autoSaveGame){
autoSaveGame = false;
autoSaveRestoreGame();
noStats = true;
}
switch (options.gameMode){
case options.gameModes.singlePlayer:
numPlayers = 1;
currentPlayer = 0;
break;
case options.gameModes.twoPlayer:
numPlayers = 2;
setDisplayVisibility(false);
System.Windows.Forms.MessageBox.Show("Player 1 - Hit OK when ready to start game.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
setDisplayVisibility(true);
currentPlayer = 0;
break;
}
setupNewGame();
startGame();
}

private static void startNewBoard(){
common.gameRunning = true;
paused = false;
fixInvalidBoard = false;
fixBadWord = false;
common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
common.gameMainWindow.gameClock.Enabled = true;
setDisplayVisibility(true);
}

/// <summary>
/// Words containing a wildcard go through pair filtering; other words are looked up in lower case.
/// </summary>
private static bool validWord(string word){
if (word.IndexOf('?') >= 0 || word.IndexOf('#') >= 0){
return checkWildCardSpelling(word);
}
bool searchForPrefix;
int matchLength = 0;
myString searchWord = new myString(word.ToLower());

return dictionary.check(searchWord,out searchForPrefix, ref matchLength);
}
}}
