/*
 * Replaces a Windows Forms Button or Label with a PictureBox that shows one of four prebuilt
 * bitmaps: normal, pressed, flashed and disabled. A setter that changes the look rebuilds those
 * bitmaps through initializeBitmaps and then calls draw. draw copies the right bitmap into the
 * picture box's own image buffer and invalidates it. Mouse handlers on the picture box track a
 * press, raise the down, up and click events, and start a delayed hover tip. One timer, created on
 * first use, drives both flashing and the hover delay, so timerTick serves both and stops the
 * timer only when neither has ticks left.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DalbeTro
{
    /// <summary>
    /// Each instance owns one PictureBox, placed on the parent of the control it replaces or on a
    /// given parent. The parent must be set before any bitmap is built, because drawing reads the
    /// parent's BackColor.
    /// </summary>
    public class ttButton
    {
        public delegate void clickEventHandler(object sender);
        public delegate void downEventHandler(object sender);
        public delegate void upEventHandler(object sender);
        public enum textAligns { left, center, right };
        public enum types { flatRectangle, oval, rectangle };

        static Brush brushWhite = new SolidBrush(Color.White);
        static Brush brushLightGray = new SolidBrush(Color.LightGray);
        static Brush brushDimGray = new SolidBrush(Color.DimGray);
        static Brush brushDarkGray = new SolidBrush(Color.DarkGray);
        /// <summary>
        /// These shared pens are used only for the bevel lines of the rectangle type.
        /// </summary>
        static Pen penWhite = new Pen(Color.White);
        static Pen penLightGray = new Pen(Color.LightGray);
        static Pen penDimGray = new Pen(Color.DimGray);
        static Pen penDarkGray = new Pen(Color.DarkGray);

        /// <summary>
        /// This is the picture box's Image. draw paints a prebuilt bitmap over it through g instead
        /// of swapping images, and changeSize replaces it whenever the size changes.
        /// </summary>
        Bitmap bitmapButton;
        /// <summary>
        /// Built with the parent's back color and gray text, or shared with bitmapNormal when
        /// _ignoreDisabled is set.
        /// </summary>
        Bitmap bitmapDisabled;
        Bitmap bitmapFlashed;
        Bitmap bitmapNormal;
        Bitmap bitmapSelected;
        /// <summary>
        /// The click, down and up events store their handlers in these private delegates, which the
        /// mouse handlers invoke directly.
        /// </summary>
        clickEventHandler h;
        downEventHandler l;
        /// <summary>
        /// Flashes still to show in the running flash; copied from the public flashCount when
        /// flashing starts and counted down by timerTick.
        /// </summary>
        int _flashCount;
        public int flashCount;
        bool _flashing;
        bool flashDisplayed;
        /// <summary>
        /// Tick length in milliseconds for both the flash phases and the hover delay, since both
        /// share one timer.
        /// </summary>
        public int flashInterval;
        public Font font;
        /// <summary>
        /// Draws onto bitmapButton. It stays null for a button built with zero width or height
        /// until changeSize is given a nonzero size.
        /// </summary>
        Graphics g;
        int _height;
        /// <summary>
        /// Timer ticks left before the hover tip appears; zero means no tip is pending.
        /// </summary>
        int hoverCount;
        bool hoverDisplayed;
        public string hoverHelp;
        Label hoverLabel;
        Image _image;
        /// <summary>
        /// Pixels of exactly this color in image are left out when it is drawn.
        /// </summary>
        public Color imageTransparentColor;
        bool _ignoreDisabled;
        int _left;
        PictureBox newButton;
        Button oldButton;
        bool _selected;
        string _text;
        textAligns _textAlign;
        /// <summary>
        /// Created on the first flash or hover request and reused after that.
        /// </summary>
        Timer timer;
        int _top;
        types _type;
        upEventHandler m;
        /// <summary>
        /// While false, initializeBitmaps and draw do nothing, so look changes made while hidden
        /// are only rendered when the button is shown again.
        /// </summary>
        bool _visible;
        int _width;

        /// <summary>
        /// Each look setter rebuilds all four bitmaps before repainting, because every state bitmap
        /// bakes in the colors.
        /// </summary>
        public Color backColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
                initializeBitmaps();
                draw();
            }
        }     Color _backColor;
    
        public event clickEventHandler click
        { 
            add { h += value; }
            remove { h -= value; }
        }
        
        public event downEventHandler down
        { 
            add { l += value; }
            remove { l -= value; }
        }
        
        /// <summary>
        /// The picture box's Enabled flag holds this state. While it is false the mouse handlers
        /// return at once and draw shows the disabled bitmap.
        /// </summary>
        public bool enabled
        {
            get
            {
                return newButton.Enabled;
            }
            set
            {
                this.newButton.Enabled = value;
                draw();
            }
        }
    
       /// <summary>
       /// Reading can turn false without a call, because timerTick clears _flashing once the flash
       /// count has run out.
       /// </summary>
       public bool flashing
        {
            get
            {
                return _flashing;
            }
            set
            {
                flash(value);
            }
        }
        
        public Color foreColor
        {
            get
            {
                return _foreColor;
            }
            set
            {
                _foreColor = value;
                initializeBitmaps();
                draw();
            }
        }     Color _foreColor;
    
        /// <summary>
        /// Height and width go through changeSize, which reallocates the drawing buffer; top and
        /// left only move the picture box.
        /// </summary>
        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                newButton.Height = _height;
                changeSize();
            }
        }
        
        public Image image
        {
            get
            {
                return _image;
            }
            set
            {
                // An image takes precedence over the text in initializeBitmap, so setting one
                // hides any text.
                _image = value;
                initializeBitmaps();
                draw();
            }
        }
        
        public int left
        {
            get
            {
                return _left;
            }
            set 
            {
                _left = value;
                newButton.Left =  _left;
            }
        }
        
        public Color outlineColor
        {
            get
            {
                return _outlineColor;
            }
            set
            {
                _outlineColor = value;
                initializeBitmaps();
                draw();
            }
        } Color _outlineColor;
    
        public bool selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                draw();
            }
        }
        
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                // Only a real change triggers the rebuild, which renders every state bitmap again.
                if (_text!=value)
                {
                    _text = value;
                    initializeBitmaps();
                    draw();
                }
            }
        } 
       
        public textAligns textAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                if (_textAlign != value)
                {
                    _textAlign = value;
                    initializeBitmaps();
                    draw();
                }
            }
        }
        
        public int top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
                newButton.Top = _top;
            }
        }
        
        public types type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                initializeBitmaps();
                draw();
            }
        } 
     
        public event upEventHandler up
        { 
            add { m += value; }
            remove { m -= value; }
        }
        
        public bool visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    // Bitmaps are rebuilt after _visible is set, because initializeBitmaps skips
                    // all work while hidden.
                    initializeBitmaps();
                    newButton.Visible = _visible;
                    if (value)
                    {
                        // BringToFront puts the picture box above its sibling controls on the
                        // parent.
                        newButton.BringToFront();
                    }
                    draw();
                }
            }
        }
        
        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                newButton.Width = _width;
                changeSize();
            }
        }
        
        /// <summary>
        /// Copies text, bounds and font from the button and starts as an enabled oval with centered
        /// text.
        /// </summary>
        public ttButton(Button oldButton)   // converts standard button to a ttButton
        {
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

            // The picture box stays hidden while its first image is built and its mouse handlers
            // are attached.
            newButton = new PictureBox();
            newButton.Left = _left;
            newButton.Top = _top;
            newButton.Height = _height;
            newButton.Width = _width;
            newButton.Visible = false;
            newButton.Parent = oldButton.Parent;
            bitmapButton = new Bitmap(_width, _height);
            g = Graphics.FromImage(bitmapButton);
            newButton.Image = bitmapButton;
            initializeBitmaps();
            draw();
            enabled = true;
            newButton.MouseDown += new MouseEventHandler(mouseDown);
            newButton.MouseMove += new MouseEventHandler(mouseMove);
            newButton.MouseUp += new MouseEventHandler(mouseUp);
            newButton.Visible = oldButton.Visible;

            // When common.platform.PC is true, the original button is moved to top -100 and kept
            // in oldButton; otherwise it is hidden and not kept.
            if ( common.platform.PC )
            {
                oldButton.Top = -100;
                this.oldButton = oldButton;
            }
            else
            {
                this.oldButton = null;
                oldButton.Visible = false;   
            }
            newButton.Visible = _visible;

        }
        
        /// <summary>
        /// Works like the button constructor but starts with no text and right-aligned text, and
        /// leaves the label itself in place.
        /// </summary>
        public ttButton( Label oldButton ) // converts standard label to a ttButton
        {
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
            
            newButton = new PictureBox();
            newButton.Left = _left;
            newButton.Top = _top;
            newButton.Height = _height;
            newButton.Width = _width;
            newButton.Visible = false;
            newButton.Parent = oldButton.Parent;
            bitmapButton = new Bitmap(_width, _height);
            g = Graphics.FromImage(bitmapButton);
            newButton.Image = bitmapButton;
            initializeBitmaps();
            draw();
            enabled = true;
            newButton.MouseDown += new MouseEventHandler(mouseDown);
            newButton.MouseMove += new MouseEventHandler(mouseMove);
            newButton.MouseUp += new MouseEventHandler(mouseUp);
            newButton.Visible = _visible;
        }
        
        /// <summary>
        /// Builds a button from explicit bounds as a flat rectangle with right-aligned text. A zero
        /// width or height makes it hidden and skips the drawing buffer, leaving g null until a
        /// resize gives it a size.
        /// </summary>
        public ttButton(Control parent, int top, int left, int width, int height, Font font) // creates a new ttButton
        {
            _text = "";
            _left = left;
            _top = top;
            _height = height;
            _width = width;
            _visible = (width!=0 && height!=0);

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
            newButton = new PictureBox();
            newButton.Left = _left;
            newButton.Top = _top;
            newButton.Height = _height;
            newButton.Width = _width;
            newButton.Visible = _visible;
            newButton.Parent = parent;
            
            if (_visible)
            {
                bitmapButton = new Bitmap(_width, _height);
                g = Graphics.FromImage(bitmapButton);
                newButton.Image = bitmapButton;
                initializeBitmaps();
                draw();
            }
            // The button starts disabled, so it ignores the mouse until enabled is set.
            enabled = false;
            newButton.MouseDown += new MouseEventHandler(mouseDown);
            newButton.MouseMove += new MouseEventHandler(mouseMove);
            newButton.MouseUp += new MouseEventHandler(mouseUp);
            newButton.Visible = _visible;
        }

        private void changeSize()
        {
            // Zero width or height leaves the old buffer and bitmaps as they are, since a Bitmap
            // cannot be created with a zero dimension.
            if (_width != 0 && _height != 0)
            {
                // The old buffer is freed; a button made with a zero size has none yet.
                if (g != null) { g.Dispose(); bitmapButton.Dispose(); }
                bitmapButton = new Bitmap(_width, _height);
                g = Graphics.FromImage(bitmapButton);
                newButton.Image = bitmapButton;
                initializeBitmaps();
                draw();
            }
        }
        
        /// <summary>
        /// Stops and releases the timer that drives flashing and the hover delay.
        /// </summary>
        public void dispose()
        {
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Dispose();
            }
        }
        
        /// <summary>
        /// Disabled wins over everything, then pressed, then the flash phase; for example, a
        /// flashing button that is pressed shows bitmapSelected. Invalidate makes the picture box
        /// repaint, because only the pixels of its existing image changed.
        /// </summary>
        private void draw()
        {
            if(_visible)
            {
                if (enabled)
                {
                    if (_selected)
                    {
                        g.DrawImage(bitmapSelected, 0, 0);
                    }
                    else
                    {
                        g.DrawImage(flashDisplayed ? bitmapFlashed : bitmapNormal, 0, 0);
                    }
                }
                else
                {
                    g.DrawImage(bitmapDisabled, 0, 0);
                }
                newButton.Invalidate();
            }
        }
        
        /// <summary>
        /// Stopping clears the flash flags and, when a timer exists, zeroes the count so later
        /// ticks stop toggling. The timer then halts at its next tick unless a hover is pending.
        /// Starting shows the flashed bitmap at once and arms the timer with flashCount and
        /// flashInterval.
        /// </summary>
        private void flash( bool newFlashing )
        {
            if (_flashing == newFlashing)
            {
                return;
            }
            if (_flashing)
            {
                _flashing = false;
                flashDisplayed = false;
                if (timer != null)
                {
                    _flashCount = 0;
                    draw();
                    return;
                }
            }
            else
            {
                _flashing = true;
                if (timer == null)
                {
                    timer = new Timer();
                    timer.Enabled = false;
                    timer.Tick += new EventHandler(timerTick);
                }
                flashDisplayed = true;
                draw();
                _flashCount = flashCount;
                timer.Interval = flashInterval;
                timer.Enabled = true;
            }
        }
        
        /// <summary>
        /// Sizes the tip to the measured text plus a 2-pixel border on each side and places it
        /// above the button. If that would pass the parent's top edge it goes below the button
        /// instead, and it is shifted left to stay inside the parent's client width. Example: a
        /// button at top 10 with an 18-pixel tip would put it at -8, so the tip goes to top plus
        /// height.
        /// </summary>
        private void hoverDisplay()
        {
            const int borderWidth = 2;
            
            SizeF measuredStringF;
            hoverDisplayed = true;
            if (hoverLabel == null)
            {
                hoverLabel = new Label();
                hoverLabel.Parent = newButton.Parent;
                hoverLabel.BackColor = Color.LightGoldenrodYellow;
                hoverLabel.ForeColor = Color.Black;
            }
            measuredStringF = g.MeasureString(hoverHelp, hoverLabel.Font);
            hoverLabel.Width = borderWidth * 2 + (int)measuredStringF.Width;
            hoverLabel.Height = borderWidth * 2 + (int)measuredStringF.Height;
            hoverLabel.Top = _top - hoverLabel.Height;
            if (hoverLabel.Top < 0)
            {
                hoverLabel.Top = _top + _height;
            }
            hoverLabel.Left = _left;
            if ((hoverLabel.Left + hoverLabel.Width) > hoverLabel.Parent.ClientSize.Width)
            {
                hoverLabel.Left = hoverLabel.Parent.ClientSize.Width - hoverLabel.Width;
            }
            hoverLabel.Text = hoverHelp;
            hoverLabel.Visible = true;
            hoverLabel.BringToFront();
            hoverLabel.Refresh();
        }
        
        /// <summary>
        /// Resetting hoverCount also cancels a tip that is still waiting for its delay.
        /// </summary>
        private void hoverEnd()
        {
            if (hoverDisplayed)
            {
                hoverLabel.Visible = false;
                hoverDisplayed = false;
            }
            hoverCount = 0;
        }
        
        private void hoverStart()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Enabled = false;
                timer.Tick += new EventHandler(timerTick);
            }
            hoverDisplayed = false;
            // The delay is counted in ticks to come to about one second: with flashInterval 1000
            // hoverCount is 1, and with 250 it is 4.
            hoverCount = 1000 / flashInterval;
            timer.Interval = flashInterval;
            timer.Enabled = true;
        }
        
        /// <summary>
        /// Renders one state into a new bitmap of the button's size. The shape depends on _type,
        /// and then an image or, failing that, the text is drawn on top, shifted 2 pixels right
        /// when selected so it looks pressed. This local g shadows the field, so the display buffer
        /// is not touched.
        /// </summary>
        private Bitmap initializeBitmap(bool selected, bool flashed)
        {
            Bitmap newPage = new Bitmap(_width, _height);
            Graphics g = Graphics.FromImage(newPage);
            Brush backBrush = new SolidBrush(_backColor);
            Brush foreBrush = new SolidBrush(_foreColor);

            Pen borderPen;
            Pen flashPen = new Pen(_outlineColor);

            // Clearing to the parent's color makes any pixel the shape leaves uncovered blend with
            // the form.
            g.Clear(newButton.Parent.BackColor);

            float x, y;
            SizeF measuredStringF;
            Pen pen;
            int step;
            ImageAttributes imageAttribute;

            // flashed
            Color lNewOutline;
            Color linside;

            // selected
            Color sNewOutline;
            Color sLighterColor;
            Color sinside;

            switch (_type)
            {
                case types.oval:
                    // For the oval, the outline takes the parent's color when flashed, white when
                    // pressed and outlineColor otherwise. The gradient runs from white at the top
                    // to backColor at the bottom, reversed when pressed.
                    lNewOutline = flashed ? newButton.Parent.BackColor : (selected ? Color.White : _outlineColor);
                    sNewOutline = selected ? _backColor : Color.White;
                    sLighterColor = selected ? Color.White : _backColor;
                    // linside and sinside are per-channel averages used to soften the corners;
                    // e.g. parent back (0,0,0) and outline (200,100,50) give linside (100,50,25).
                    linside = Color.FromArgb((newButton.Parent.BackColor.R + lNewOutline.R) / 2, (newButton.Parent.BackColor.G + lNewOutline.G) / 2, (newButton.Parent.BackColor.B + lNewOutline.B) / 2);
                    sinside = Color.FromArgb((newButton.Parent.BackColor.R + _backColor.R) / 2, (newButton.Parent.BackColor.G + _backColor.G) / 2, (newButton.Parent.BackColor.B + _backColor.B) / 2);

                    // Each row from 1 to height-2 is one gradient line, with row 1 in sNewOutline
                    // and row height-2 in sLighterColor. Example: with height 23 the divisor is
                    // 20, so row 11 lies halfway between the two colors.
                    for (step = 1; step < (_height - 1); step++)
                    {
                        pen = new Pen(Color.FromArgb(sNewOutline.R + ((step - 1) * (sLighterColor.R - sNewOutline.R) / (_height - 3)), sNewOutline.G + ((step - 1) * (sLighterColor.G - sNewOutline.G) / (_height - 3)), sNewOutline.B + ((step - 1) * (sLighterColor.B - sNewOutline.B) / (_height - 3))));
                        g.DrawLine(pen, 0, step, _width - 1, step);
                    }

                    // A flashed bitmap gets no outline, so its top and bottom rows keep the
                    // parent's color.
                    if (!flashed)
                    {
                        g.DrawRectangle(new Pen(lNewOutline), 0, 0, _width - 1, _height - 1);
                    }

                    //--------------
                    // Corners
                    //--------------
                    newPage.SetPixel(0, 0, newButton.Parent.BackColor);

                    // Each corner gets the parent's color at its tip, linside on its three
                    // neighbours and sinside one step further in, which rounds the corner by a
                    // pixel or two.
                    newPage.SetPixel(0, 1, linside);
                    newPage.SetPixel(1, 0, linside);
                    newPage.SetPixel(1, 1, linside);
                    newPage.SetPixel(1, 2, sinside);
                    newPage.SetPixel(2, 1, sinside);

                    newPage.SetPixel(_width - 1, 0, newButton.Parent.BackColor);

                    newPage.SetPixel(_width - 1, 1, linside);
                    newPage.SetPixel(_width - 2, 0, linside);
                    newPage.SetPixel(_width - 2, 1, linside);
                    newPage.SetPixel(_width - 2, 2, sinside);
                    newPage.SetPixel(_width - 3, 1, sinside);

                    newPage.SetPixel(_width - 1, _height - 1, newButton.Parent.BackColor);

                    newPage.SetPixel(_width - 1, _height - 2, linside);
                    newPage.SetPixel(_width - 2, _height - 1, linside);
                    newPage.SetPixel(_width - 2, _height - 2, linside);
                    newPage.SetPixel(_width - 2, _height - 3, sinside);
                    newPage.SetPixel(_width - 3, _height - 2, sinside);

                    newPage.SetPixel(0, _height - 1, newButton.Parent.BackColor);

                    newPage.SetPixel(0, _height - 2, linside);
                    newPage.SetPixel(1, _height - 1, linside);
                    newPage.SetPixel(1, _height - 2, linside);
                    newPage.SetPixel(1, _height - 3, sinside);
                    newPage.SetPixel(2, _height - 2, sinside);

                    break;
                // The outer and inner border lines form a bevel: light top-left with dark
                // bottom-right looks raised, and swapping them when selected looks pressed. When
                // flashed, every line uses outlineColor.
                case types.rectangle:
                    g.FillRectangle(backBrush, 0, 0, _width - 1, _height - 1);
                    if (flashed)
                    {
                        borderPen = flashPen;
                    }
                    else if (selected)
                    {
                        borderPen = penDimGray;
                    }
                    else
                    {
                        borderPen = penWhite;
                    }

                    g.DrawLine(borderPen, 0, 0, _width - 1, 0);
                    g.DrawLine(borderPen, 0, 0, 0, _height - 1);

                    if (flashed)
                    {
                        borderPen = flashPen;
                    }
                    else if (selected)
                    {
                        borderPen = penWhite;
                    }
                    else
                    {
                        borderPen = penDimGray;
                    }

                    g.DrawLine(borderPen, _width - 1, _height - 1, 0, _height - 1);
                    g.DrawLine(borderPen, _width - 1, _height - 1, _width - 1, 0);

                    if (flashed)
                    {
                        borderPen = flashPen;
                    }
                    else if (selected)
                    {
                        borderPen = penDarkGray;
                    }
                    else
                    {
                        borderPen = penLightGray;
                    }

                    g.DrawLine(borderPen, 1, 1, _width - 2, 1);
                    g.DrawLine(borderPen, 1, 1, 1, _height - 2);

                    if (flashed)
                    {
                        borderPen = flashPen;
                    }
                    else if (selected)
                    {
                        borderPen = penLightGray;
                    }
                    else
                    {
                        borderPen = penDarkGray;
                    }

                    g.DrawLine(borderPen, _width - 2, _height - 2, 1, _height - 2);
                    g.DrawLine(borderPen, _width - 2, _height - 2, _width - 2, 1);


                    break;
                // The flashed flag is not read for this type, so its flashed bitmap matches the
                // normal one; only selection changes the border, to white.
                case types.flatRectangle:
                    g.FillRectangle(backBrush, 0, 0, _width - 1, _height - 1);
                    if (selected)
                    {
                        flashPen = new Pen(Color.White);
                    }
                    else
                    {
                        flashPen = new Pen(_outlineColor);
                    }
                    g.DrawRectangle(flashPen, 0, 0, _width - 1, _height - 1);
                    break;
            }

            if (_image != null)
            {
                imageAttribute = new ImageAttributes();

                // Integer division centers the image and drops the odd pixel: a 40-wide button
                // with a 16-wide image gives x = 25 / 2 = 12.
                x = (1 + _width - _image.Width) / 2;
                y = (1 + _height - _image.Height) / 2;
                // Giving the same color as both the low and high key makes only that exact color
                // transparent.
                imageAttribute.SetColorKey(imageTransparentColor, imageTransparentColor);

                g.DrawImage(_image, new Rectangle((int)x + (selected ? 2 : 0), (int)y, _image.Width, _image.Height), 0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel, imageAttribute);

            }
            else if (_text != "")
            {
                measuredStringF = g.MeasureString(text, font);
                switch (_textAlign)
                {
                    case textAligns.left:
                        x = 2;
                        break;

                    case textAligns.center:
                        x = (_width - measuredStringF.Width) / 2;
                        break;

                    case textAligns.right:
                        x = (_width) - 2 - measuredStringF.Width;
                        break;

                    default:
                        x = 0;
                        break;
                }
                // This is float division: with height 23 and a measured text height of 14, y = (24
                // - 14) / 2 = 5.
                y = (1 + _height - measuredStringF.Height) / 2;
                g.DrawString(_text, font, foreBrush, x + (selected ? 2 : 0), y);
            }

            return newPage;
        }


        /// <summary>
        /// Builds the normal, pressed and flashed bitmaps, then the disabled one unless it simply
        /// reuses normal.
        /// </summary>
        private void initializeBitmaps()
        {
            if (_visible)
            {
                bitmapNormal = initializeBitmap(false, false);
                bitmapSelected = initializeBitmap(true, false);
                bitmapFlashed = initializeBitmap(false, true);

                if (_ignoreDisabled)
                {
                    bitmapDisabled = bitmapNormal;
                }
                else
                {
                    // initializeBitmap reads the color fields rather than parameters, so they are
                    // swapped for the parent's back color and gray text and then restored. The
                    // outline and image stay the same in the disabled bitmap.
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

        /// <summary>
        /// A press marks the button selected and shows the pressed bitmap before raising down. It
        /// then starts the hover delay if there is tip text.
        /// </summary>
        private void mouseDown(object sender, MouseEventArgs e)
        {
            if (this.newButton.Enabled == false)
            {
                return;
            }
            _selected = true;
            draw();
            if (l != null)
            {
                l(this);
            }
            if (hoverHelp.Length > 0)
            {
                hoverStart();
            }
        }
        
        /// <summary>
        /// Coordinates are relative to the picture box, so a value below zero or at least the size
        /// means the pointer has left it during a press. Leaving cancels the press, raising up but
        /// not click, and the later mouseUp then finds nothing selected.
        /// </summary>
        private void mouseMove(object sender, MouseEventArgs e)
        {
            if (this.newButton.Enabled == false)
            {
                return;
            }
            if (_selected)
            {
                if (e.X < 0 || e.X >= _width || e.Y < 0 || e.Y >= _height)
                {
                    hoverEnd();
                    _selected = false;
                    draw();
                    if (m != null)
                    {
                        m(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// up is raised before click, and click fires only when the press was not cancelled by
        /// leaving the button. The hover tip is hidden either way.
        /// </summary>
        private void mouseUp(object sender, MouseEventArgs e)
        {
            if (this.newButton.Enabled == false)
            {
                return;
            }
            hoverEnd();
            if (_selected)
            {
                _selected = false;
                draw();

                if (m != null)
                {
                    m(this);
                }
                if (h != null)
                {
                    h(this);
                }
            }

        }
        
        /// <summary>
        /// Sets all three colors with a single rebuild instead of one per property setter.
        /// </summary>
        public void setColors(Color outlineColor, Color backColor, Color foreColor)
        {
            _outlineColor = outlineColor;
            _backColor = backColor;
            _foreColor = foreColor;
            initializeBitmaps();
            draw();
        }
        
        /// <summary>
        /// A true ignoreDisabled makes the disabled state reuse the normal bitmap.
        /// </summary>
        public void setColors(Color outlineColor, Color backColor, Color foreColor, bool ignoreDisabled)
        {
            _outlineColor = outlineColor;
            _backColor = backColor;
            _foreColor = foreColor;
            _ignoreDisabled = ignoreDisabled;
            initializeBitmaps();
            draw();
        }
    
        /// <summary>
        /// Copies bounds and font from the control and rebuilds through changeSize. Setting the
        /// public font field alone does not redraw; this call does, as long as neither size is
        /// zero.
        /// </summary>
        public void resize(Button oldButton)
        {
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
        
        public void resize(Label oldLabel)
        {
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
    
        /// <summary>
        /// While _flashCount is positive, each tick toggles the flash phase, and the count drops
        /// only when a flashed phase ends. With flashCount 5 the flash starts shown, and the fifth
        /// off phase lands on the ninth tick. The hover count runs down in the same tick, and the
        /// tip appears when it reaches zero.
        /// </summary>
        private void timerTick( Object o, EventArgs e ) // displays hover text and flashes
        {
            if (_flashCount > 0)
            {
                if (flashDisplayed)
                {
                    _flashCount--;
                    flashDisplayed = false;
                    draw();
                }
                else
                {
                    flashDisplayed = true;
                    draw();
                }
            }
            if (hoverCount > 0)
            {
                hoverCount--;
                if (hoverCount == 0)
                {
                    hoverDisplay();
                }
            }
            // The shared timer stops only when the flash has finished and no hover tip is still
            // waiting.
            if (_flashCount <= 0)
            {
                // A flash that has run its count is over, so the next request starts a new one.
                _flashing = false;
                if (hoverCount <= 0)
                {
                    timer.Enabled = false;
                }
            }
        }
      
    }
}
