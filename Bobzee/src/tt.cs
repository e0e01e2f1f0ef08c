using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro {
	public class ttButton {
		public Color backColor {
			set {
				_backColor = value;
				initializeBitmaps();
				draw();
			} get {
				return _backColor;
			}
		}
		/// <summary>
		/// Shared across all buttons and never disposed, because every instance draws with them.
		/// </summary>
		private static Brush brushWhite = new SolidBrush(Color.White);
		private static Brush brushLightGray = new SolidBrush(Color.LightGray);
		private static Brush brushDimGray = new SolidBrush(Color.DimGray);
		private static Brush brushDarkGray = new SolidBrush(Color.DarkGray);
		
		private static Pen penWhite = new Pen(Color.White);
		private static Pen penLightGray = new Pen(Color.LightGray);
		private static Pen penDimGray = new Pen(Color.DimGray);
		private static Pen penDarkGray = new Pen(Color.DarkGray);
		
		private Color _backColor;
		private Bitmap bitmapButton;
		private Bitmap bitmapDisabled;
		private Bitmap bitmapFlashed;
		private Bitmap bitmapNormal;
		private Bitmap bitmapSelected;
		public delegate void clickEventHandler(object sender);
		public delegate void downEventHandler(object sender);
		public event downEventHandler down;
		public event clickEventHandler click;
		public bool enabled {
			set {
				newButton.Enabled = value;
				draw();
			}
			get {
				return newButton.Enabled;
			}
		}
		private int _flashCount;
		public int flashCount;
		public bool flashing {
			set {
				flash(value);
			}
			get {
				return _flashing;
			}
		}
		private bool _flashing;
		private bool flashDisplayed;
		public int flashInterval;
		public Font font;
		public Color foreColor {
			set {
				_foreColor = value;
				initializeBitmaps();
				draw();
			} get {
				return _foreColor;
			}
		}
		private Color _foreColor;
		private Graphics g;
		
		private int _height;
		public int height {
			set {
				_height = value;
				newButton.Height = _height;
				changeSize();
			} get {
				return _height;
			}
		}
		private int hoverCount;
		private bool hoverDisplayed;
		public string hoverHelp;
		private Label hoverLabel;
		public Image image {
			set {
				_image = value;
				initializeBitmaps();
				draw();
			} get {
				return _image;
			}
		}
		private Image _image;
		public Color imageTransparentColor;
		private bool _ignoreDisabled;
		private int _left;
		public int left {
			set {
				_left = value;
				newButton.Left = _left;
			} get {
				return _left;
			}
		}
		
		private PictureBox newButton;
		private Button oldButton;
		
		public Color outlineColor {
			set {
				_outlineColor = value;
				initializeBitmaps();
				draw();
			} get {
				return _outlineColor;
			}
		}
		private Color _outlineColor;
		
		private bool _selected;
		public bool selected {
			set {
				_selected = value;
				draw();
			} get {
				return _selected;
			}
		}
		public string text {
			set {
				// Rebuilding all four bitmaps is costly, so an unchanged text or alignment is
				// skipped.
				if (_text != value) {
					_text = value;
					initializeBitmaps();
					draw();
				}
			} get {
				return _text;
			}
		}
		private string _text;
		public enum textAligns : int {left, center, right}
		public textAligns textAlign {
			set {
				if (_textAlign != value) {
					_textAlign = value;
					initializeBitmaps();
					draw();
				}
			} get {
				return _textAlign;
			}
		}
		private textAligns _textAlign;
		private Timer timer;
		private int _top;
		public int top {
			set {
				_top = value;
				newButton.Top = _top;
			}
			get {
				return _top;
			}
		}
		public enum types : int {flatRectangle, oval, rectangle}
		public types type {
			set {
				_type = value;
				initializeBitmaps();
				draw();
			} get {
				return _type;
			}
		}
		private types _type;
		public delegate void upEventHandler(object sender);
		public event upEventHandler up;
		private bool _visible;
		public bool visible {
			set {
				if (_visible != value) {
					_visible = value;
					initializeBitmaps();
					newButton.Visible = _visible;
					if (value)
						newButton.BringToFront();
					draw();
				}
			}
			get {
				return _visible;
			}
		}
		private int _width;
		public int width {
			set {
				_width = value;
				newButton.Width = _width;
				changeSize();
			} get {
				return _width;
			}
		}
		
		public ttButton(Button oldButton) {
			// Initialize local variables
			_text = oldButton.Text;
			_left = oldButton.Left;
			_top = oldButton.Top;
			_height = oldButton.Height;
			_width = oldButton.Width;
			_visible = true;
			_backColor = colors.buttonBack;
			_foreColor = colors.buttonFore;
			_outlineColor = colors.buttonOutline;
			flashCount = 5;
			flashInterval = 1000;
			flashDisplayed = false;
			_flashing = false;
			font = oldButton.Font;
			_selected = false;
			hoverCount = 0;
			hoverDisplayed = false;
			hoverHelp = "";
			_ignoreDisabled = false;
			_type = types.oval;
			_textAlign = textAligns.center;
			// Create new control
			newButton = new PictureBox();  // We don't want any of the extra
					// events, so we're using PictureBox as the new control class
			newButton.Left = _left;
			newButton.Top = _top;
			newButton.Height = _height;
			newButton.Width = _width;
			newButton.Visible = false;  // It takes a long time to draw,
				// wait to draw it when set to visible
			newButton.Parent = oldButton.Parent;
			// Add the control to the previous one.
			// Note, the old control should be made not visible at the very
			// end of this routine.
			// Create off-screen bitmap
			bitmapButton = new Bitmap(_width, _height);  // Create an off-screen
					// bitmap to draw the control on, she can be bit-mapped
					// onto the screen in its entirety
			g = Graphics.FromImage(bitmapButton);
			newButton.Image = bitmapButton;  // Attach the bitmap to the new control
			// Create buttons into the bitmap, draw on the control
			initializeBitmaps();
			draw();
			// Set after the first draw, so the constructor's draw() reads Enabled from the new
			// PictureBox's default.
			enabled = true;
			// Create event handlers
			newButton.MouseDown += new MouseEventHandler(mouseDown);
			newButton.MouseMove += new MouseEventHandler(mouseMove);
			newButton.MouseUp += new MouseEventHandler(mouseUp);
			// Now move the buttons and finalize the new control
			newButton.Visible = oldButton.Visible;
			// On PC the old button is kept but moved off-screen instead of hidden; elsewhere it is
			// hidden and dropped.
			if (common.platform.PC) {
				oldButton.Top = -100;
				this.oldButton = oldButton;
			} else {
				this.oldButton = null;
				oldButton.Visible = false;  // This really should neve get executed
			}
			newButton.Visible = _visible;
		}
		
		public ttButton(Label oldButton) {
			// Initialize local variables
			_text = "";
			_left = oldButton.Left;
			_top = oldButton.Top;
			_height = oldButton.Height;
			_width = oldButton.Width;
			_visible = true;
			_backColor = colors.buttonBack;
			_foreColor = colors.buttonFore;
			_outlineColor = colors.buttonOutline;
			flashCount = 5;
			flashInterval = 1000;
			flashDisplayed = false;
			_flashing = false;
			font = oldButton.Font;
			_selected = false;
			hoverCount = 0;
			hoverDisplayed = false;
			hoverHelp = "";
			_ignoreDisabled = false;
			_type = types.oval;
			_textAlign = textAligns.right;
			// Create new control
			newButton = new PictureBox();  // We don't want any of the extra
					// events, so we're using PictureBox as the new control class
			newButton.Left = _left;
			newButton.Top = _top;
			newButton.Height = _height;
			newButton.Width = _width;
			newButton.Visible = false;  // It takes a long time to draw,
				// wait to draw it when set to visible
			newButton.Parent = oldButton.Parent;
			// Add the control to the previous one.
			// Create off-screen bitmap
			bitmapButton = new Bitmap(_width, _height);  // Create an off-screen
					// bitmap to draw the control on, she can be bit-mapped
					// onto the screen in its entirety
			g = Graphics.FromImage(bitmapButton);
			newButton.Image = bitmapButton;  // Attach the bitmap to the new control
			// Create buttons into the bitmap, draw on the control
			initializeBitmaps();
			draw();
			enabled = true;
			// Create event handlers
			newButton.MouseDown += new MouseEventHandler(mouseDown);
			newButton.MouseMove += new MouseEventHandler(mouseMove);
			newButton.MouseUp += new MouseEventHandler(mouseUp);
			// Now move the buttons and finalize the new control
			newButton.Visible = _visible;
		}
		
		public ttButton(Control parent, int top, int left, int width, int height,
				Font font) {
			// Initialize local variables
			_text = "";
			_left = left;
			_top = top;
			_height = height;
			_width = width;
			// A zero-sized button starts hidden and gets no bitmap or Graphics; changeSize creates
			// them once both sizes become non-zero.
			_visible = (width != 0) && (height != 0);
			_backColor = colors.buttonBack;
			_foreColor = colors.buttonFore;
			_outlineColor = colors.buttonOutline;
			flashCount = 5;
			flashInterval = 1000;
			flashDisplayed = false;
			_flashing = false;
			this.font = font;
			_selected = false;
			hoverCount = 0;
			hoverDisplayed = false;
			hoverHelp = "";
			_ignoreDisabled = false;
			_type = types.flatRectangle;
			_textAlign = textAligns.right;
			// Create new control
			newButton = new PictureBox();  // We don't want any of the extra
					// events, so we're using PictureBox as the new control class
			newButton.Left = _left;
			newButton.Top = _top;
			newButton.Height = _height;
			newButton.Width = _width;
			newButton.Visible = _visible;
			newButton.Parent = parent;
			// Create off-screen bitmap
			if (_visible) {
				bitmapButton = new Bitmap(_width, _height);  // Create an off-screen
						// bitmap to draw the control on, she can be bit-mapped
						// onto the screen in its entirety
				g = Graphics.FromImage(bitmapButton);
				newButton.Image = bitmapButton;  // Attach the bitmap to the new control
				// Create buttons into the bitmap, draw on the control
				initializeBitmaps();
				draw();
			}
			enabled = false;
			// Create event handlers
			newButton.MouseDown += new MouseEventHandler(mouseDown);
			newButton.MouseMove += new MouseEventHandler(mouseMove);
			newButton.MouseUp += new MouseEventHandler(mouseUp);
			// Finalize the new control
			newButton.Visible = _visible;
		}
		
		private void changeSize() {
			// Delete the current off-screen bitmap, create another one
			if ((_width != 0) && (_height != 0)) {
				if (g != null) { g.Dispose(); bitmapButton.Dispose(); }
				bitmapButton = new Bitmap(_width, _height);  // Create an off-screen
						// bitmap to draw the control on, she can be bit-mapped
						// onto the screen in its entirety
				g = Graphics.FromImage(bitmapButton);
				newButton.Image = bitmapButton;  // Attach the bitmap to the new control
				// Create buttons into the bitmap, draw on the control
				initializeBitmaps();
				draw();
			}
		}
		
		public void dispose() {
			if (timer != null) {
				timer.Enabled = false;
				timer.Dispose();
			}
		}
		
		private void draw() {
			// The bitmaps exist only after a visible build, so drawing is skipped while hidden.
			if (_visible) {
				if (enabled) {
				    if (_selected) {
						g.DrawImage(bitmapSelected, 0, 0);
					} else {
						if (flashDisplayed)
							g.DrawImage(bitmapFlashed, 0, 0);
						else
							g.DrawImage(bitmapNormal, 0, 0);
					}
				} else {
					g.DrawImage(bitmapDisabled, 0, 0);
				}
				newButton.Invalidate();  // Required, the Image doesn't
						// tell Windows that it has changed
			}
		}
		
		private void flash(bool newFlashing) {
			if (_flashing == newFlashing)
				return;
			if (_flashing) {
				// We were flashing, but we're not now, so turn-off the flashing,
				// kill the timer, and display the button non-flashing.
				_flashing = false;
				flashDisplayed = false;
				// Clearing _flashCount lets the next tick stop the timer; with no timer, nothing
				// has been drawn flashed yet, so no redraw is needed.
				if (timer != null) {
					_flashCount = 0;
					draw();
				}
			} else {
				// We weren't flashing, but we are now, so create the timer,
				// start it running, and start the flashing.
				_flashing = true;
				if (timer == null) {
					timer = new Timer();
					timer.Enabled = false;  // Required, Win CE crashes otherwise
					timer.Tick += new EventHandler(timerTick);
				}
				flashDisplayed = true;
				draw();
				// flashCount and flashInterval are read only here, so changing them during a flash
				// takes effect on the next flash.
				_flashCount = flashCount;
				timer.Interval = flashInterval;
				timer.Enabled = true;  // Should be enough to start it running now
			}
		}
		
		private void hoverDisplay() {
			hoverDisplayed = true;
			if (hoverLabel == null) {
				hoverLabel = new Label();
				hoverLabel.Parent = newButton.Parent;
				hoverLabel.BackColor = Color.LightGoldenrodYellow;
				hoverLabel.ForeColor = Color.Black;
			}
			SizeF bounds = g.MeasureString(hoverHelp, hoverLabel.Font);
			// The 4 pixels add a 2-pixel margin on each side. The label goes above the button, or
			// below it if it would run off the top, and is pulled left to stay inside the parent.
			hoverLabel.Width = 4 + (int)bounds.Width;
			hoverLabel.Height = 4 + (int)bounds.Height;
			hoverLabel.Top = _top - hoverLabel.Height;
			if (hoverLabel.Top < 0)
				hoverLabel.Top = _top + _height;
			hoverLabel.Left = _left;
			if (hoverLabel.Left + hoverLabel.Width > hoverLabel.Parent.ClientSize.Width)
				hoverLabel.Left = hoverLabel.Parent.ClientSize.Width - hoverLabel.Width;
			hoverLabel.Text = hoverHelp;
			hoverLabel.Visible = true;
			hoverLabel.BringToFront();
			hoverLabel.Refresh();
		}
		
		private void hoverEnd() {
			if (hoverDisplayed) {
				hoverLabel.Visible = false;
				hoverDisplayed = false;
			}
			hoverCount = 0;
		}
		
		private void hoverStart() {
			if (timer == null) {
				timer = new Timer();
				timer.Enabled = false;  // Required, Win CE crashes otherwise
				timer.Tick += new EventHandler(timerTick);
			}
			hoverDisplayed = false;
			// Hover help waits about one second whatever the tick length. With the default 1000 ms
			// interval that is 1 tick; with 250 ms it is 4 ticks. Integer division means an
			// interval above 1000 gives 0, and help then never appears. An interval of 0 throws.
			hoverCount = 1000 / flashInterval;
			timer.Interval = flashInterval;
			timer.Enabled = true;  // Should be enough to start it running now
		}
		
		private Bitmap initializeBitmap(bool selected, bool flashed) {
			Bitmap newBitmap;
			Graphics gBitmap;
			// The backBrush really shouldn't be necessary, but the backColor
			// isn't getting set right for the item it was supposed to copy from
			Brush backBrush;
			Brush foreBrush;
			Pen tempPen;
			Pen outlinePen = new Pen(_outlineColor);
			float xPos, yPos;
			SizeF textSize;
			System.Drawing.Imaging.ImageAttributes imageAttribute;
			Color flashColor, highlightColor, outlineStart, outlineEnd, buttonStart;
			// Initialize local variables
			// Create and initialize the bitmap
			newBitmap = new Bitmap(_width, _height);
			gBitmap = Graphics.FromImage(newBitmap);
					// Create an off-screen bitmap to draw the control on and redraw
					// it when something about it changes.
			backBrush = new SolidBrush(_backColor);
			foreBrush = new SolidBrush(_foreColor);
			gBitmap.Clear(newButton.Parent.BackColor);
			// Draw the outline, back fill and text
			switch (_type) {
				case types.flatRectangle:
					gBitmap.FillRectangle(backBrush, 0, 0, _width - 1, _height - 1);
					gBitmap.DrawRectangle(new Pen(selected ? Color.White : _outlineColor), 0, 0,
							_width - 1, _height - 1);
					break;
				case types.oval:
					// Colors for four corners
					flashColor = flashed ? newButton.Parent.BackColor :
						(selected ? Color.White : _outlineColor);
					outlineStart = selected ? _backColor : Color.White;
					outlineEnd = selected ? Color.White : _backColor;
					// Corner pixels blend the parent color halfway with the edge or fill color to
					// soften the corners. For example, R values 200 and 100 give 150.
					highlightColor = Color.FromArgb(
						(newButton.Parent.BackColor.R + flashColor.R) / 2,
						(newButton.Parent.BackColor.G + flashColor.G) / 2,
						(newButton.Parent.BackColor.B + flashColor.B) / 2);
					buttonStart = Color.FromArgb(
						(newButton.Parent.BackColor.R + _backColor.R) / 2,
						(newButton.Parent.BackColor.G + _backColor.G) / 2,
						(newButton.Parent.BackColor.B + _backColor.B) / 2);
					// Fill in the outline
					for (int i = 1; i < _height - 1; i++)
						gBitmap.DrawLine(new Pen(Color.FromArgb(
							outlineStart.R + (i - 1) * (outlineEnd.R - outlineStart.R) / (_height - 3),
							outlineStart.G + (i - 1) * (outlineEnd.G - outlineStart.G) / (_height - 3),
							outlineStart.B + (i - 1) * (outlineEnd.B - outlineStart.B) / (_height - 3))),
							0, i, _width - 1, i);
					if (!flashed)
						gBitmap.DrawRectangle(new Pen(flashColor), 0, 0, _width - 1, _height - 1);
					// Draw "corners" on edges in transition colors
					newBitmap.SetPixel(0, 0, newButton.Parent.BackColor);
					newBitmap.SetPixel(0, 1, highlightColor);
					newBitmap.SetPixel(1, 0, highlightColor);
					newBitmap.SetPixel(1, 1, highlightColor);
					newBitmap.SetPixel(1, 2, buttonStart);
					newBitmap.SetPixel(2, 1, buttonStart);
					
					newBitmap.SetPixel(_width - 1, 0, newButton.Parent.BackColor);
					newBitmap.SetPixel(_width - 1, 1, highlightColor);
					newBitmap.SetPixel(_width - 2, 0, highlightColor);
					newBitmap.SetPixel(_width - 2, 1, highlightColor);
					newBitmap.SetPixel(_width - 2, 2, buttonStart);
					newBitmap.SetPixel(_width - 3, 1, buttonStart);

					newBitmap.SetPixel(_width - 1, _height - 1, newButton.Parent.BackColor);
					newBitmap.SetPixel(_width - 1, _height - 2, highlightColor);
					newBitmap.SetPixel(_width - 2, _height - 1, highlightColor);
					newBitmap.SetPixel(_width - 2, _height - 2, highlightColor);
					newBitmap.SetPixel(_width - 2, _height - 3, buttonStart);
					newBitmap.SetPixel(_width - 3, _height - 2, buttonStart);

					newBitmap.SetPixel(0, _height - 1, newButton.Parent.BackColor);
					newBitmap.SetPixel(0, _height - 2, highlightColor);
					newBitmap.SetPixel(1, _height - 1, highlightColor);
					newBitmap.SetPixel(1, _height - 2, highlightColor);
					newBitmap.SetPixel(1, _height - 3, buttonStart);
					newBitmap.SetPixel(2, _height - 2, buttonStart);
					break;
				case types.rectangle:
					gBitmap.FillRectangle(backBrush, 0, 0, _width - 1, _height - 1);
					tempPen = flashed ? outlinePen :
						(selected ? penDimGray : penWhite);
					gBitmap.DrawLine(tempPen, 0, 0, _width - 1, 0);
					gBitmap.DrawLine(tempPen, 0, 0, 0, _height - 1);
					tempPen = flashed ? outlinePen :
						(selected ? penWhite : penDimGray);
					gBitmap.DrawLine(tempPen, _width - 1, _height - 1, 0, _height - 1);
					gBitmap.DrawLine(tempPen, _width - 1, _height - 1, _width - 1, 0);
					tempPen = flashed ? outlinePen :
						(selected ? penDarkGray : penLightGray);
					gBitmap.DrawLine(tempPen, 1, 1, _width - 2, 1);
					gBitmap.DrawLine(tempPen, 1, 1, 1, _height - 2);
					tempPen = flashed ? outlinePen:
						(selected ? penLightGray : penDarkGray);
					gBitmap.DrawLine(tempPen, _width - 2, _height - 2, 1, _height - 2);
					gBitmap.DrawLine(tempPen, _width - 2, _height - 2, _width - 2, 1);
					break;
			}
			if (_image != null) {
				imageAttribute = new System.Drawing.Imaging.ImageAttributes();
				// The 1 + rounds the centering up in integer math; for example, width 21 and image
				// 10 give x 6.
				xPos = (1 + _width - _image.Width) / 2;
				yPos = (1 + _height - _image.Height) / 2;
				imageAttribute.SetColorKey(imageTransparentColor,
						imageTransparentColor);
				// Selected content shifts 2 pixels right to look pressed.
				gBitmap.DrawImage(_image, new Rectangle((int)xPos + (selected ? 2 : 0),
					(int)yPos, _image.Width, _image.Height),
					0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel,
					imageAttribute);
			} else if (_text != "") {
				// Initial text positions for lay-outs
				textSize = gBitmap.MeasureString(_text, font);
				switch (_textAlign) {
					case textAligns.left:
						xPos = 2;
						break;
					case textAligns.center:
						xPos = (_width - textSize.Width) / 2;
						break;
					case textAligns.right:
						xPos = _width - (textSize.Width + 2);
						break;
					default:
						xPos = 0;
						break;
				}
				yPos = (1 + _height - textSize.Height) / 2;
				gBitmap.DrawString(_text, font, foreBrush, xPos + (selected ? 2 : 0),
					yPos);
			}
			// Return the created bitmap
			return newBitmap;
		}
		
		private void initializeBitmaps() {
			// Hidden buttons skip building the bitmaps. Setting visible to true rebuilds them
			// before the first draw, which keeps draw() from using stale or null bitmaps.
			if (_visible) {
				// Regular buttons
				bitmapNormal = initializeBitmap(false, false);
				bitmapSelected = initializeBitmap(true, false);
				bitmapFlashed = initializeBitmap(false, true);
				// Disabled buttons
				if (_ignoreDisabled) {
					bitmapDisabled = bitmapNormal;
				} else {
					// The disabled look is drawn with the same routine by swapping in the parent's
					// back color and gray text, then restoring both, so callers must not rely on
					// the fields while this runs.
					Color tempBackColor = _backColor;
					Color tempForeColor = _foreColor;
					_backColor = newButton.Parent.BackColor;
					_foreColor = Color.Gray;
					bitmapDisabled = initializeBitmap(false, false);
					_backColor = tempBackColor;
					_foreColor = tempForeColor;
				}
			}
		}
		
		private void mouseDown(object sender, MouseEventArgs e) {
			if (!newButton.Enabled)
				return;
			_selected = true;
			draw();
			if (down != null)
				down(this);
			if (hoverHelp.Length > 0)
				hoverStart();
		}
		
		private void mouseMove(object sender, MouseEventArgs e) {
			if (!newButton.Enabled)
				return;
			if (_selected) {
				// Dragging outside the bounds releases the button and raises up but not click;
				// mouseUp then sees _selected false and fires nothing more.
				if ((e.X < 0) || (e.X >= _width) || (e.Y < 0) || (e.Y >= _height)) {
					hoverEnd();
					_selected = false;
					draw();
					if (up != null)
						up(this);
				}
			}
		}
		
		private void mouseUp(object sender, MouseEventArgs e) {
			if (!newButton.Enabled)
				return;
			hoverEnd();
			if (_selected) {
				_selected = false;
				draw();
				if (up != null)
					up(this);
				if (click != null)
					click(this);
			}
		}
		
		public void setColors(Color outlineColor, Color backColor, Color foreColor) {
			// Convenience function, the individual colors can be set independently
			_outlineColor = outlineColor;
			_backColor = backColor;
			_foreColor = foreColor;
			initializeBitmaps();
			draw();
		}
		
		public void setColors(Color outlineColor, Color backColor, Color foreColor,
				bool ignoreDisabled) {
			// Convenience function, the individual colors can be set independently
			_outlineColor = outlineColor;
			_backColor = backColor;
			_foreColor = foreColor;
			_ignoreDisabled = ignoreDisabled;
			initializeBitmaps();
			draw();
		}
		
		public void resize(Button oldButton) {
			_top = oldButton.Top;
			newButton.Top = oldButton.Top;
			_left = oldButton.Left;
			newButton.Left = oldButton.Left;
			_height = oldButton.Height;
			newButton.Height = oldButton.Height;
			_width = oldButton.Width;
			newButton.Width = oldButton.Width;
			font = oldButton.Font;
			changeSize();
		}
		
		public void resize(Label oldLabel) {
			_top = oldLabel.Top;
			newButton.Top = oldLabel.Top;
			_left = oldLabel.Left;
			newButton.Left = oldLabel.Left;
			_height = oldLabel.Height;
			newButton.Height = oldLabel.Height;
			_width = oldLabel.Width;
			newButton.Width = oldLabel.Width;
			font = oldLabel.Font;
			changeSize();
		}
		
		private void timerTick(object o, EventArgs e) {
			if (_flashCount > 0) {
				// One flash is an on/off pair; the count only drops on the off half, so flashCount
				// 5 gives five visible blinks and the button ends unflashed.
				if (flashDisplayed) {
					_flashCount--;
					flashDisplayed = false;
					draw();
				} else {
					flashDisplayed = true;
					draw();
				}
			}
			if (hoverCount > 0) {
				hoverCount--;
				if (hoverCount == 0)
					hoverDisplay();
			}
			// A flash that has run its count is over, so the next request starts a new one.
			if (_flashCount <= 0)
				_flashing = false;
			// The timer is shared by flashing and hover, so it stops only when both counters have
			// run out.
			if ((_flashCount <= 0) && (hoverCount <= 0))
				timer.Enabled = false;
		}
	}
	#region Dice members
	struct dice {
		/// <summary>
		/// Thirteen dice of six faces each; the die count in roll() is taken from this array's
		/// length.
		/// </summary>
		public static string[] letterDice = new string[]{
			"IETORL", "SMUNOB", "?EMIGP", "XESYAB", "DSI?RE", "AZICEF", "UWOMPY",
			"VWTEDA", "VKONCV", "EOHRTN", "LGQIFA", "ERDNJA", "HLTSEA"};
		/// <summary>
		/// One score per letter, 'A' through 'Z' in order, so the table must hold exactly 26
		/// entries.
		/// </summary>
		public static int[] letterScores = new int[]{1, 4, 4, 3, 1, 4, 4, 3, 2, 6, 5,
			2, 3, 2,  1, 4, 10, 2, 2, 2, 3, 4, 4, 8, 4, 10};
		
		public static void initialize() {
			// The static struct variables are initialized automatically in C#
		}
		
		/// <summary>
		/// Indexes the table by the letter's distance from 'A', so only '?' or 'A'..'Z' are
		/// accepted; a lowercase letter or a space falls outside the 26 entries. '?' is a blank
		/// face and always scores 0.
		/// </summary>
		public static int letterScore(char letter) {
			if (letter == '?')
				return 0;
			else
				return letterScores[letter - 'A'];
		}
		
		public static void roll() {
			int diceCount = letterDice.GetUpperBound(0) + 1;
			bool[] diceGotten = new bool[diceCount];
			int i, j, k, l;
			int count = 0;
			
			// Mark those already on the board
			for (i = 0; i < diceCount; i++)
				diceGotten[i] = false;
			// Every non-blank cell across the whole board counts, not just row 0, so dice already
			// played elsewhere are never rolled again.
			for (i = 0; i <= (game.p.letters.GetUpperBound(0)); i++)
				for (j = 0; j <= (game.p.letters.GetUpperBound(1)); j++)
					if (game.p.letters[i, j].value != ' ') {
						diceGotten[game.p.letters[i, j].dieIndex] = true;
						count++;
					}
			// Fill-in the letters
			for (i = count; i < 7; i++) {
				// Picks the k-th unused die, with k from 1 to diceCount - i. Example: 13 dice and
				// 3 already taken give k in 1..10, and the scan below stops on the 10th free slot
				// at most. This relies on count matching the marked dice; if two tiles on the
				// board shared a dieIndex, fewer dice would be free than assumed and the scan
				// could run past the array.
				k = common.randomNumber.Next(diceCount - i) + 1;
				l = -1;
				j = 0;
				while (j < k) {
					l++;
					if (!diceGotten[l])
						j++;
				}
				diceGotten[l] = true;
				for (j = 0; j <= game.p.letters.GetUpperBound(1); j++)
					if (game.p.letters[0, j].value == ' ') {
						game.p.letters[0, j].dieIndex = l;
						// Each die has six faces, so Next(6) picks one of them uniformly.
						game.p.letters[0, j].value = letterDice[l][common.randomNumber.Next(6)];
						break;
					}
			}
		}
	}
	#endregion
}
