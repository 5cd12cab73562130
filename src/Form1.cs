/*
 * Runs a single-window matching puzzle on a 10×10 integer grid, brd, where 60 marks the fixed
 * border, 50 an empty square and 1 to 5 the colored pieces. A mouse press on a piece lifts it
 * (Move1), and the next press drops it on an empty square (Move2); each press made while a piece
 * is held arms a computer turn through Delay. The 200 ms timer1 runs that turn: Scan8 clears every
 * line of four equal pieces for score, and if none was cleared, AddMorePieces scatters random
 * pieces, more of them as the minute count kept by the 1 s timer2 grows. ScanForEnd then ends the
 * game once no square is empty. All drawing goes through z into the off-screen bitmap bmp1, which
 * the Paint handler copies to the window after each Invalidate and Update.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace FOURINAROW
{
	/// <summary>
	/// Board state, tile images, timers and turn flags are all fields of this form, and every event
	/// handler reads and writes them directly. Because of this, the order in which the handlers run
	/// decides what ends up on screen.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
            /// <summary>
            /// Off-screen canvas covering the whole 800×600 drawing area. Nothing is drawn to the
            /// window directly; Form1_Paint only copies this bitmap.
            /// </summary>
            private static Bitmap bmp1 = new Bitmap(800, 600);
            /// <summary>
            /// Last mouse position in client pixels, refreshed on every mouse move.
            /// </summary>
            private int mx;
            private int my;
            /// <summary>
            /// Board cell under the mouse as brd indices (bx is the column, by the row), clamped to
            /// 0..9 so they can always index brd.
            /// </summary>
            private int bx; private int by;
            /// <summary>
            /// Copies of the cell indices taken before clamping, so they can fall outside 0..9 when
            /// the mouse is off the board.
            /// </summary>
            private int bx2; private int by2;
            private int r1 = 1;
            private int r2 = 2;
            private int r3 = 3;
            private int r4 = 4;
            /// <summary>
            /// Player phase: 1 means the next press picks a piece up, 2 means a piece is held and
            /// the next press tries to drop it.
            /// </summary>
            private int move = 1;
            /// <summary>
            /// Value of the lifted piece (1 to 5) while move is 2; its old square already reads 50
            /// during that time.
            /// </summary>
            private int heldPiece;      
            //ARRAYS
            private int[,] brd = 
	        {
{60,60,60,60,60,60,60,60,60,60},
{60,50,50,50,50,50,50,50,50,60},
{60,50,50,50,50,50,50,50,50,60},
{60,50,50,50,50,50,50,50,50,60},
{60,50,50,1,2,3,50,50,50,60},
{60,50,50,50,4,5,50,50,50,60},
{60,50,50,50,50,50,50,50,50,60},
{60,50,50,50,50,50,50,50,50,60},
{60,50,50,50,50,50,50,50,50,60},
{60,60,60,60,60,60,60,60,60,60}
			            };
             /// <summary>
             /// Sound1 plays once on load and on every successful pickup, Sound2 on every
             /// successful drop.
             /// </summary>
             System.Media.SoundPlayer Sound1 =
             new System.Media.SoundPlayer(global::FOURINAROW.Properties.Resources.laser);
             System.Media.SoundPlayer Sound2 =
             new System.Media.SoundPlayer(global::FOURINAROW.Properties.Resources.SMACK);
             /// <summary>
             /// One 47×47 tile per board value, numbered to match the value it shows (bm50 is
             /// empty, bm60 is border). Each cell is 48 px, so one pixel of the cell stays
             /// uncovered by the tile.
             /// </summary>
             private static Bitmap bm0 = new Bitmap(47, 47);
             private static Bitmap bm1 = new Bitmap(47, 47);
             private static Bitmap bm2 = new Bitmap(47, 47); 
             private static Bitmap bm3 = new Bitmap(47, 47);
             private static Bitmap bm4 = new Bitmap(47, 47); 
             private static Bitmap bm5 =new Bitmap(47, 47);
             private static Bitmap bm6 = new Bitmap(47, 47); 
             private static Bitmap bm7 =new Bitmap(47, 47); 
             private static Bitmap bm8 = new Bitmap(47, 47); 
             private static Bitmap bm9 = new Bitmap(47, 47);
             private static Bitmap bm10 =new Bitmap(47, 47); 
             private static Bitmap bm11 =new Bitmap(47, 47);
             private static Bitmap bm12 =new Bitmap(47, 47); 
             private static Bitmap bm13 =new Bitmap(47, 47);
             private static Bitmap bm14 =new Bitmap(47, 47); 
             private static Bitmap bm15 =new Bitmap(47, 47);
             private static Bitmap bm16 =new Bitmap(47, 47);
             private static Bitmap bm17 =new Bitmap(47, 47);
             private static Bitmap bm18 =new Bitmap(47, 47);
             private static Bitmap bm19 =new Bitmap(47, 47);
             private static Bitmap bm20 =new Bitmap(47, 47);
             private static Bitmap bm50 =new Bitmap(47, 47);
             private static Bitmap bm60 =new Bitmap(47, 47);
            /// <summary>
            /// Drawing surface for bmp1; every screen update in this form goes through z.
            /// </summary>
            private System.Drawing.Graphics z = System.Drawing.Graphics.FromImage(bmp1);
            /// <summary>
            /// b0..b60 draw into the tile bitmaps of the same number and are used once, at load, to
            /// paint the tile art.
            /// </summary>
            private System.Drawing.Graphics b0 = System.Drawing.Graphics.FromImage(bm0);
            private System.Drawing.Graphics b1 = System.Drawing.Graphics.FromImage(bm1);
            private System.Drawing.Graphics b2 = System.Drawing.Graphics.FromImage(bm2);
            private System.Drawing.Graphics b3 = System.Drawing.Graphics.FromImage(bm3);
            private System.Drawing.Graphics b4 = System.Drawing.Graphics.FromImage(bm4);
            private System.Drawing.Graphics b5 = System.Drawing.Graphics.FromImage(bm5);
            private System.Drawing.Graphics b6 = System.Drawing.Graphics.FromImage(bm6);
            private System.Drawing.Graphics b7 = System.Drawing.Graphics.FromImage(bm7);
            private System.Drawing.Graphics b8 = System.Drawing.Graphics.FromImage(bm8);
            private System.Drawing.Graphics b9 = System.Drawing.Graphics.FromImage(bm9);
            private System.Drawing.Graphics b10 = System.Drawing.Graphics.FromImage(bm10);
            private System.Drawing.Graphics b11 = System.Drawing.Graphics.FromImage(bm11);
            private System.Drawing.Graphics b12 = System.Drawing.Graphics.FromImage(bm12);
            private System.Drawing.Graphics b13 = System.Drawing.Graphics.FromImage(bm13);
            private System.Drawing.Graphics b14 = System.Drawing.Graphics.FromImage(bm14);
            private System.Drawing.Graphics b15 = System.Drawing.Graphics.FromImage(bm15);
            private System.Drawing.Graphics b16 = System.Drawing.Graphics.FromImage(bm16);
            private System.Drawing.Graphics b17 = System.Drawing.Graphics.FromImage(bm17);
            private System.Drawing.Graphics b18 = System.Drawing.Graphics.FromImage(bm18);
            private System.Drawing.Graphics b19 = System.Drawing.Graphics.FromImage(bm19);
            private System.Drawing.Graphics b20 = System.Drawing.Graphics.FromImage(bm20);
            private System.Drawing.Graphics b50 = System.Drawing.Graphics.FromImage(bm50);
            private System.Drawing.Graphics b60 = System.Drawing.Graphics.FromImage(bm60);
            /// <summary>
            /// graybr5 colors empty squares and number tiles, and graybr1 colors the border.
            /// </summary>
            private System.Drawing.Brush graybr1 = new System.Drawing.SolidBrush(Color.DarkSlateGray);
            private System.Drawing.Brush graybr3 = new System.Drawing.SolidBrush(Color.LightSlateGray);
            private System.Drawing.Brush graybr5 = new System.Drawing.SolidBrush(Color.FromArgb(180, 180, 220)); 
            private System.Drawing.Brush redbr = new System.Drawing.SolidBrush(Color.Red);
            private System.Drawing.Brush bluebr = new System.Drawing.SolidBrush(Color.Blue);
            private System.Drawing.Brush greenbr = new System.Drawing.SolidBrush(Color.Green);
            private System.Drawing.Brush blackbr = new System.Drawing.SolidBrush(Color.Black);
            private System.Drawing.Brush violetbr = new System.Drawing.SolidBrush(Color.Violet);
            private System.Drawing.Brush whitebr = new System.Drawing.SolidBrush(Color.White);
            private System.Drawing.Brush bluebr1 = new System.Drawing.SolidBrush(Color.FromArgb(20,20,50));
            private System.Drawing.Pen bluepen = new System.Drawing.Pen(Color.Blue);
            private System.Drawing.Pen whitepen = new System.Drawing.Pen(Color.White);
            private System.Drawing.Pen redpen = new System.Drawing.Pen(Color.Red);
            private System.Drawing.Pen blackpen = new System.Drawing.Pen(Color.Black);
            /// <summary>
            /// Font sizes are in points, so font30 is the 30-point face used for the large numerals
            /// on the number tiles.
            /// </summary>
            private System.Drawing.Font font6 = new System.Drawing.Font("Arial", 5);
            private System.Drawing.Font font7 = new System.Drawing.Font("Arial", 6);
            private System.Drawing.Font font8 = new System.Drawing.Font("Arial", 8);
            private System.Drawing.Font font9 = new System.Drawing.Font("Arial", 9);
            private System.Drawing.Font font10 = new System.Drawing.Font("Arial", 10);
            private System.Drawing.Font font12 = new System.Drawing.Font("Arial", 12);
            private System.Drawing.Font font14 = new System.Drawing.Font("Arial", 14);
            private System.Drawing.Font font16 = new System.Drawing.Font("Arial", 16);
            private System.Drawing.Font font20 = new System.Drawing.Font("Arial", 20);
            private System.Drawing.Font font30 = new System.Drawing.Font("Arial", 30);
            private int[,] brd2 = new int[10, 10];
            private int cnt; private int cnt2; private int cnt3; private int cnt4;
            private int[] set1 = new int[] {3,7,4,6,7,3,4,6,1,7,7,8,5,8,1,4,5,
            9,7,5,7,5,6,2,1,8,3,2,1,2,3,7,4,6,7,3,4,6,2,3,1,2,6,3,4,1,6,1,7,5,
            7,5,6,2,1,9,3,3,1,2,3,7,4,6,7,3,4,6,3,3,1,1,6,3,4,1,6,2,7,5,7,5,6,
            2,1,9,3,4,1,2,3,1,5,3,7,5,6,1,2,4};
            //RANDOM
            private System.Random rnd = new System.Random();
            /// <summary>
            /// Play clock, advanced only by timer2_Tick while gameover is 0. AddMorePieces reads
            /// min to scale how many pieces it adds.
            /// </summary>
            private int sec;
            private int min;
            /// <summary>
            /// Points from Scan8, 10 for each line of four it removes.
            /// </summary>
            private int score;
            /// <summary>
            /// Set to 1 by ScanForEnd and never reset in this form. While it is 1, pickups are
            /// refused, the clock stops and the end text replaces the instructions.
            /// </summary>
            private int gameover; 
            /// <summary>
            /// cpmove is 1 from the moment Delay arms a computer turn until timer1 has run it, and
            /// while it is 1, MouseDown ignores presses. tick counts timer1 ticks toward turnAt.
            /// </summary>
            private int cpmove; private int st1; private int tick; private int turnAt;
            /// <summary>
            /// timer1 fires every 200 ms, running pending computer turns and redrawing the clock,
            /// text and board. timer2 fires every 1 s and advances the play clock.
            /// </summary>
            private System.Windows.Forms.Timer timer1;
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.Timer timer2;

		public Form1()
		{
			// Creates the timers and wires every event handler, so the timers are already running
			// before Form1_Load paints the tile art.
			InitializeComponent();
		}
        private void MakePieceB0()
        {
            b0.FillRectangle(graybr5, 2, 2, 46, 46);
        }
        private void MakePieceB20()
        {
            b20.FillRectangle(graybr5, 2, 2, 46, 46);
        }
        private void MakePieceB50()
        {
            // The fill starts at (2,2) inside a transparent 47×47 bitmap, which leaves a clear
            // margin through which the white grid lines drawn by MakeGrid stay visible around each
            // cell.
            b50.FillRectangle(graybr5, 2, 2, 46, 46);
        }
        private void MakePieceB60()
        {
            // Border tiles use the darker gray so the ring of 60 values around the 8×8 playing
            // area stands apart from empty squares.
            b60.FillRectangle(graybr1, 2, 2, 46, 46);
        }
        /// <summary>
        /// Piece 1 is drawn as a stack of shrinking ellipses that build a shaded blue rim.
        /// MakeDiskB2 to MakeDiskB5 repeat the same rim and differ only in the inner color, which
        /// is how the five piece values are told apart.
        /// </summary>
        private void MakeDiskB1()
        {
            // Each ellipse covers part of the one before, so the order matters: black outer edge
            // first, then darker to lighter blues, and the 33-px colored center last.
            b1.FillEllipse(Brushes.Black, 1, 1, 46, 46);
            b1.FillEllipse(Brushes.MidnightBlue, 1, 1, 45, 45);
            b1.FillEllipse(Brushes.MediumBlue, 1, 1, 42, 42);
            b1.FillEllipse(Brushes.Blue, 2, 2, 38, 38);
            b1.FillEllipse(Brushes.Aqua, 6, 6, 33, 33);
        }
        private void MakeDiskB2()
        {
            b2.FillEllipse(Brushes.Black, 1, 1, 46, 46);
            b2.FillEllipse(Brushes.MidnightBlue, 1, 1, 45, 45);
            b2.FillEllipse(Brushes.MediumBlue, 1, 1, 42, 42);
            b2.FillEllipse(Brushes.Blue, 2, 2, 38, 38);
            b2.FillEllipse(Brushes.Yellow, 6, 6, 33, 33);
        }
        private void MakeDiskB3()
        {
            b3.FillEllipse(Brushes.Black, 1, 1, 46, 46);
            b3.FillEllipse(Brushes.MidnightBlue, 1, 1, 45, 45);
            b3.FillEllipse(Brushes.MediumBlue, 1, 1, 42, 42);
            b3.FillEllipse(Brushes.Blue, 2, 2, 38, 38);
            b3.FillEllipse(Brushes.Green, 6, 6, 33, 33);
        }
        private void MakeDiskB4()
        {
            b4.FillEllipse(Brushes.Black, 1, 1, 46, 46);
            b4.FillEllipse(Brushes.MidnightBlue, 1, 1, 45, 45);
            b4.FillEllipse(Brushes.MediumBlue, 1, 1, 42, 42);
            b4.FillEllipse(Brushes.Blue, 2, 2, 38, 38);
            b4.FillEllipse(Brushes.Red, 6, 6, 33, 33);
        }
        private void MakeDiskB5()
        {
            b5.FillEllipse(Brushes.Black, 1, 1, 46, 46);
            b5.FillEllipse(Brushes.MidnightBlue, 1, 1, 45, 45);
            b5.FillEllipse(Brushes.MediumBlue, 1, 1, 42, 42);
            b5.FillEllipse(Brushes.Blue, 2, 2, 38, 38);
            b5.FillEllipse(Brushes.Lime, 6, 6, 33, 33); 
        }
        /// <summary>
        /// Replaces tiles 1 to 9 with a gray square and tile 10 with a black one, then writes the
        /// 30-point digit 0 to 9 on tiles 0 to 9. Calling it after the MakeDisk methods would cover
        /// the disk art on tiles 1 to 5.
        /// </summary>
        private void MakeNumbers()
        {
            b1.FillRectangle(graybr5, 2, 2, 46, 46);
            b2.FillRectangle(graybr5, 2, 2, 46, 46);
            b3.FillRectangle(graybr5, 2, 2, 45, 45);
            b4.FillRectangle(graybr5, 2, 2, 46, 46);
            b5.FillRectangle(graybr5, 2, 2, 46, 46);
            b6.FillRectangle(graybr5, 2, 2, 46, 46);
            b7.FillRectangle(graybr5, 2, 2, 46, 46);
            b8.FillRectangle(graybr5, 2, 2, 46, 46);
            b9.FillRectangle(graybr5, 2, 2, 46, 46);
            b10.FillRectangle(blackbr, 2, 2, 46, 46);
            b0.DrawString("0", font30, Brushes.Black, 6, 2);
            b1.DrawString("1", font30, Brushes.Black, 6, 2);
            b2.DrawString("2", font30, Brushes.Black, 6, 2);
            b3.DrawString("3", font30, Brushes.Black, 6, 2);
            b4.DrawString("4", font30, Brushes.Black, 6, 2);
            b5.DrawString("5", font30, Brushes.Black, 6, 2);
            b6.DrawString("6", font30, Brushes.Black, 6, 2);
            b7.DrawString("7", font30, Brushes.Black, 6, 2);
            b8.DrawString("8", font30, Brushes.Black, 6, 2);
            b9.DrawString("9", font30, Brushes.Black, 6, 2);
        }
        /// <summary>
        /// Paints the tile art once, before any redraw needs it: the five piece disks plus the
        /// empty and border squares.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            MakeDiskB1();
            MakeDiskB2();
            MakeDiskB3();
            MakeDiskB4();
            MakeDiskB5();
            MakePieceB20();
            MakePieceB50();
            MakePieceB60();
            Sound1.Play();
        }
        /// <summary>
        /// Copies the finished off-screen frame to the window. The form is double-buffered, so
        /// copying the whole bitmap each time does not flicker.
        /// </summary>
        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImage(bmp1, 0, 0);
        }
        private void Form1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int a = bx2 + 1;
            if (bx2 < 10 && by2 < 10 && a > 0)
            {
            }
        }
        /// <summary>
        /// Tracks the cell under the mouse and redraws the whole frame on every move, so the text
        /// and board stay current between timer ticks.
        /// </summary>
        private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mx = e.X;
            my = e.Y;
            // The board starts at x = 192 = 4×48 and y = 48 = 1×48, so dividing by the 48-px cell
            // size and subtracting those offsets gives brd indices. For example, a mouse at (250,
            // 100) gives bx = 250/48 − 4 = 1 and by = 100/48 − 1 = 1, the top-left interior
            // square.
            bx = mx / 48 - 4;
            by = my / 48 - 1;
            bx2 = bx; by2 = by;
            // Any value below 1 (including the negatives left of or above the board) becomes 0,
            // and any value past 9 becomes 9, so bx and by stay inside brd's bounds.
            if (bx < 1) bx = 0;
            if (by < 1) by = 0;
            if (bx > 9) bx = 9;
            if (by > 9) by = 9;
            // Rolls 1 to 6 into r1 and r2 on every move; Next's upper bound is exclusive.
            r1 = rnd.Next(1, 7);
            r2 = rnd.Next(1, 7);
            // UpdateText blacks out the left 680 px, which also covers the board, so UpdateScreen
            // has to follow it to paint the board back. Invalidate then Update forces the repaint
            // right away instead of waiting for the message queue.
            UpdateText();
            UpdateScreen();
            Invalidate();
            Update();
        }
        /// <summary>
        /// Press handler that advances the pickup/drop cycle. All presses are ignored while a
        /// computer turn is pending (cpmove == 1).
        /// </summary>
        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // user stops a single press from running both phases: Move1 switches move to 2, so
            // without the flag the second test would pass at once and drop the piece right back.
            int user = 0;
            if (move == 1 && cpmove == 0)
            {
                Move1();
                user = 1;
            }
            if (move == 2 && cpmove == 0 && user == 0)
            {
             Move2();
            }
        }
        private void Form1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Paints the 480×480 board background (10 cells of 48 px at x = 192, y = 48) and the grid
        /// over it. UpdateScreen then draws the tiles on top.
        /// </summary>
        private void MakeBoard(int s)
        {
            z.FillRectangle(bluebr1, 192,48,480,480);
            MakeGrid();
        }
        private void MakeGrid()
        {
            int x=0;
            int y=0;
            int i=0;
            // 11 lines per direction bound 10 cells. Vertical lines fall at x = 192, 240, …, 672,
            // and the horizontal loop does the same from y = 48 to 528.
            for(i=0;i<11;i++)
            {
                z.DrawLine(whitepen,192+x,48,192+x,527);
                x=x+48;
            }
            i=0;
            for (i = 0; i < 11; i++)
            {
                z.DrawLine(whitepen,192,48+y,672,48+y);
                y=y+48;
            }
        }
        /// <summary>
        /// Picks up the piece under the mouse and switches to the drop phase. A press on an empty
        /// or border square leaves move at 1, so the player just tries again.
        /// </summary>
        private void Move1()
        {
            // Only a piece (below 50) in the 8×8 interior (indices 1..8) can be picked; row and
            // column 0 and 9 hold the border value 60.
            if (bx < 9 && by < 9 && bx > 0 && by > 0 && gameover == 0 && brd[by, bx] < 50)
            {
                Sound1.Play();
                // The lifted value is held in heldPiece and its square becomes 50 (empty) until Move2
                // puts it down.
                heldPiece = brd[by, bx];
                brd[by, bx] = 50; 
                move = 2;
            }
        }
        /// <summary>
        /// Drops the held piece onto the square under the mouse. A press on a piece or a border
        /// square is refused, and move stays 2 so the piece is still held.
        /// </summary>
        private void Move2()
        {
            // Only an empty interior square (value 50, indices 1..8) can take the piece. Pressing
            // the square it came from also works, since Move1 set that square to 50.
            if (bx < 9 && by < 9 && bx > 0 && by > 0 && brd[by, bx] == 50)
            { 
                Sound2.Play();
                brd[by, bx] = heldPiece;
                move = 1;
            }
            // Delay runs whether or not the drop landed, so every press while a piece is held
            // starts a computer turn.
            Delay(1);
        }
        /// <summary>
        /// Arms a computer turn after a delay. a is a count of seconds at the 200 ms timer1 rate,
        /// and timer1_Tick runs the turn once tick passes turnAt.
        /// </summary>
        private void Delay(int a)
        {
            // turnAt is a count of timer1 ticks. timer1 fires every 200 ms, so a = 1 gives 5 ticks,
            // and the turn runs on the sixth tick, about 1.2 s later.
            turnAt = a * 5; tick = 0;
        // Blocks all further presses until timer1_Tick runs the turn and sets cpmove back to 0.
        cpmove = 1;
        }
        /// <summary>
        /// Adds pieces after a turn with no cleared line. It makes a round of five random placement
        /// attempts, then two more attempts for each minute threshold passed (min &gt; 1 up to min
        /// &gt; 5).
        /// </summary>
        private void AddMorePieces()
        {
            int color = 0; int col = 0; int row = 0;
            // Next's upper bound is exclusive, so color is 1..5 (a valid piece) and col and row
            // are 1..8 (always an interior square, never the border).
            color = rnd.Next(1, 6);
            col = rnd.Next(1, 9);
            row = rnd.Next(1, 9);
            // If the random square is taken, ScanAndDrop puts a different random color on the
            // first empty square instead. Such an attempt therefore adds exactly one piece
            // whenever any square is empty; the later check then finds the square still taken and
            // adds nothing.
            if (brd[row,col]<50)
            { ScanAndDrop();
            }
                if (brd[row,col] == 50)
                {
                    brd[row,col] = color;
                }
                // These four attempts have no fallback, so each adds a piece only if its random
                // square happens to be empty, and the round adds between one and five pieces.
                color = rnd.Next(1, 6);
                col = rnd.Next(1, 9);
                row = rnd.Next(1, 9);
                if (brd[row, col] == 50)
                {
                    brd[row, col] = color;
                }
                color = rnd.Next(1, 6);
                col = rnd.Next(1, 9);
                row = rnd.Next(1, 9);
                if (brd[row, col] == 50)
                {
                    brd[row, col] = color;
                }
                color = rnd.Next(1, 6);
                col = rnd.Next(1, 9);
                row = rnd.Next(1, 9);
                if (brd[row, col] == 50)
                {
                    brd[row, col] = color;
                }
                color = rnd.Next(1, 6);
                col = rnd.Next(1, 9);
                row = rnd.Next(1, 9);
                if (brd[row, col] == 50)
                {
                    brd[row, col] = color;
                }
                // From here on, every attempt uses the ScanAndDrop fallback, so each one is sure
                // to add a piece while any square is empty.
                if (min > 1)
                {
                  color = rnd.Next(1, 6);
                  col = rnd.Next(1, 9);
                  row = rnd.Next(1, 9);
                  if (brd[row,col]<50)
                  { ScanAndDrop();
                  }
                  if (brd[row,col] == 50)
                  {
                     brd[row,col] = color;
                  }
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                    if (brd[row,col]<50)
                  { ScanAndDrop();
                  }
                  if (brd[row,col] == 50)
                  {
                     brd[row,col] = color;
                  }
                  }
                  if (min > 2)
                  {
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                   { ScanAndDrop();
                   }
                   if (brd[row,col] == 50)
                   {
                     brd[row,col] = color;
                   }
                   color = rnd.Next(1, 6);
                   col = rnd.Next(1, 9);
                   row = rnd.Next(1, 9);
                   if (brd[row,col]<50)
                   { ScanAndDrop();
                   }
                   if (brd[row,col] == 50)
                   {
                       brd[row,col] = color;
                   }
                   }
                   if (min > 3)
                   {
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                   }
                   if (min > 4)
                   {
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                   }
                   // The thresholds add up. At min = 3, the min > 1 and min > 2 blocks both run,
                   // giving 5 + 4 = 9 attempts; from min = 6 on, all five blocks run, giving 5 +
                   // 10 = 15.
                   if (min > 5)
                   {
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                     color = rnd.Next(1, 6);
                     col = rnd.Next(1, 9);
                     row = rnd.Next(1, 9);
                     if (brd[row,col]<50)
                     { ScanAndDrop();
                     }
                     if (brd[row,col] == 50)
                     {
                       brd[row,col] = color;
                     }
                   }
                // Redraws at once so the new pieces show before the next timer tick. The order is
                // the same as in MouseMove, text first and board second.
                UpdateText();
                UpdateScreen();
                Invalidate();
                Update();
                }
       /// <summary>
       /// Sets gameover once no square holds 50. It reads rows and columns 0..8 only; row and
       /// column 9 are border and can never be empty.
       /// </summary>
       private void ScanForEnd()
        {
            int cx = 0; int total = 0; int c2 = 0; int c3 = 0;
            // cx counts 81 cells while c2 walks the columns 0..8 and wraps into the next row c3,
            // so the scan is row-major over a 9×9 corner of brd.
            while (cx < 81)
            {
                if (brd[c3, c2] == 50)
                {
                    total = 1;
                }
                cx = cx + 1; c2 = c2 + 1;
                if (c2 > 8)
                {
                    c2 = 0;
                    c3 = c3 + 1;
                }
            }
            // total stays 0 only if no empty square was found; a single free square keeps the game
            // going.
            if (total == 0)
            {
                gameover = 1;
            }
        }
        /// <summary>
        /// Places one piece of a single random color on the first empty square in row-major order,
        /// then returns. If the board is full it changes nothing.
        /// </summary>
        private void ScanAndDrop()
        {int zz=0; int color=0; int c2=0; int c3=0;
            color = rnd.Next(1, 6);
            while (zz < 81)
            {
                // Row and column 0 are border, so the first hit is the top-most, then left-most,
                // empty interior square.
                if (brd[c3, c2] == 50)
                {
                    brd[c3, c2] = color;
                    return;
                }
                zz = zz + 1; c2 = c2 + 1;
                if (c2 > 8)
                {
                    c2 = 0;
                    c3 = c3 + 1;
                }
            }
        }
        /// <summary>
        /// Removes every line of four equal pieces, in any of eight directions, from each piece
        /// cell in rows and columns 0..8. It adds 10 points per line and returns the color of the
        /// last line removed, or 0 when none was found (pieces are 1..5).
        /// </summary>
        private int Scan8()
        { 
            int tt = 0; int test = 0; int t2 = 0; int t3 = 0; int t4 = 0;
            int returnval = 0; int c2=0; int c3=0;
            while (tt < 81)
            {
                // Only piece cells can start a line. The border (60) and empty squares (50) are
                // skipped, and 50 also keeps cells that were just cleared from matching again.
                if (brd[c3, c2] < 50)
                {
                    test = brd[c3, c2];
                    //look right
               
                     if (c2 < 6)
                    { t2 = brd[c3, c2 + 1]; t3 = brd[c3, c2 + 2]; t4 = brd[c3, c2 + 3]; //STRAIGHT RIGHT
                     // The range test keeps all three neighbors in bounds (c2 ≤ 5 means c2 + 3 ≤
                     // 8). A line is found first from its left end, since the scan runs left to
                     // right.
                     if (test == t2 && test == t3 && test == t4)
                     {
                         // Clearing on the spot stops the same line from being found again from
                         // its far end. For five in a row at columns 1..5, the check from column 1
                         // clears 1..4, and column 5 stays on the board.
                         brd[c3, c2] = 50;
                         brd[c3, c2 + 1] = 50;
                         brd[c3, c2 + 2] = 50;
                         brd[c3, c2 + 3] = 50;
                         returnval = test;
                         score = score + 10;
                     }
                    }
                    // c2 > 3 keeps c2 − 3 at or above 1. Lines in this direction were usually
                    // already cleared from their left end, so a match here is rare.
                    if (c2 > 3)
                    { t2 = brd[c3, c2 - 1]; t3 = brd[c3, c2 - 2]; t4 = brd[c3, c2 - 3]; //STRAIGHT LEFT
                    if (test == t2 && test == t3 && test == t4)
                    {
                         brd[c3, c2] = 50;
                         brd[c3, c2 - 1] = 50;
                         brd[c3, c2 - 2] = 50;
                         brd[c3, c2 - 3] = 50;
                         returnval = test;
                         score = score + 10;
                    }
                    }
                    // test still holds the start cell's color even after a check above has cleared
                    // that cell. A piece where a horizontal and a vertical four cross therefore
                    // removes both lines and scores 20.
                    if (c3 < 6)
                    { t2 = brd[c3 + 1, c2]; t3 = brd[c3 + 2, c2]; t4 = brd[c3 + 3, c2]; //STRAIGHT DOWN
                    if (test == t2 && test == t3 && test == t4)
                    {
                        brd[c3, c2] = 50;
                        // The score is added between the clears here, unlike the horizontal cases,
                        // with the same result: 10 per line.
                        brd[c3 + 1, c2] = 50; score = score + 10;
                        brd[c3 + 2, c2] = 50;
                        brd[c3 + 3, c2] = 50;
                        returnval = test;
                    }
                    }
                    if (c3 > 3)
                    { t2 = brd[c3 - 1, c2]; t3 = brd[c3 - 2, c2]; t4 = brd[c3 - 3, c2]; //STRAIGHT UP
                    if (test == t2 && test == t3 && test == t4)
                    {
                        brd[c3, c2] = 50;
                        brd[c3 - 1, c2] = 50; score = score + 10;
                        brd[c3 - 2, c2] = 50;
                        brd[c3 - 3, c2] = 50;
                        returnval = test;
                    }
                    }
                    //diagonal search       
                    if (c2 < 6 && c3 < 6)
                    { t2 = brd[c3 + 1, c2 + 1]; t3 = brd[c3 + 2, c2 + 2];  //DIAGONAL DOWN/RIGHT
                    // The diagonal checks use the same bounds as the straight ones, applied to
                    // both indices, so all four cells stay inside rows and columns 0..8.
                    t4 = brd[c3 + 3, c2 + 3];
                    if (test == t2 && test == t3 && test == t4)
                    {
                        brd[c3, c2] = 50;
                        brd[c3 + 1, c2 + 1] = 50; score = score + 10;
                        brd[c3 + 2, c2 + 2] = 50;
                        brd[c3 + 3, c2 + 3] = 50;
                        returnval = test;
                    }
                    }
                    // Up-right needs c3 > 3 so that c3 − 3 ≥ 1, and c2 < 6 so that c2 + 3 ≤ 8.
                    if (c2 < 6 && c3 > 3)
                    { t2 = brd[c3 - 1, c2 + 1]; t3 = brd[c3 - 2, c2 + 2];  //DIAGONAL UP/RIGHT
                    t4 = brd[c3 - 3, c2 + 3];
                    if (test == t2 && test == t3 && test == t4)
                    {
                        brd[c3, c2] = 50;
                        brd[c3 - 1, c2 + 1] = 50; score = score + 10;
                        brd[c3 - 2, c2 + 2] = 50;
                        brd[c3 - 3, c2 + 3] = 50;
                        returnval = test;
                    }
                    }
                    if (c2 > 3 && c3 < 6)
                    { t2 = brd[c3 + 1, c2 - 1]; t3 = brd[c3 + 2, c2 - 2];  //DIAGONAL DOWN/LEFT
                    t4 = brd[c3 + 3, c2 - 3];
                    if (test == t2 && test == t3 && test == t4)
                    {
                        brd[c3, c2] = 50;
                        brd[c3 + 1, c2 - 1] = 50; score = score + 10;
                        brd[c3 + 2, c2 - 2] = 50;
                        brd[c3 + 3, c2 - 3] = 50;
                        returnval = test;
                    }
                    }
                    if (c2 > 3 && c3 > 3)
                    {
                        t2 = brd[c3 - 1, c2 - 1]; t3 = brd[c3 - 2, c2 - 2]; //DIAGONAL UP/LEFT
                        t4 = brd[c3 - 3, c2 - 3];
                        if (test == t2 && test == t3 && test == t4)
                        {
                            brd[c3, c2] = 50;
                            brd[c3 - 1, c2 - 1] = 50; score = score + 10;
                            brd[c3 - 2, c2 - 2] = 50;
                            brd[c3 - 3, c2 - 3] = 50;
                            returnval = test;
                        }
                    }
                }
                // Same row-major walk over 81 cells as in ScanForEnd.
                tt = tt + 1; c2 = c2 + 1;
                if (c2 > 8)
                {
                    c2 = 0;
                    c3 = c3 + 1;
                }
            }
            // When several lines are removed, only the color of the last one in scan order is
            // returned.
            return returnval; 
        }    
        /// <summary>
        /// Redraws the board background and grid, then draws the tile matching each of the 100 brd
        /// values at 192 + column×48, 48 + row×48.
        /// </summary>
        private void UpdateScreen()
        {
            int x = 0; int y = 0; int c2 = 0; int c3 = 0;
            // The grid has to go down before the tiles, so that it shows through their transparent
            // margins.
            MakeBoard(10);
            for (c3 = 0; c3 < 10; c3++)
            {
                c2 = 0;
                for (c2 = 0; c2 < 10; c2++)
                {
                    // The value tests are independent ifs, so a value with no branch (anything but
                    // 0..20, 50 and 60) leaves only the background showing.
                    if (brd[c3, c2] == 0)
                    {
                        z.DrawImage(bm0, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 1)
                    {
                        z.DrawImage(bm1, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 2)
                    {
                        z.DrawImage(bm2, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 3)
                    {
                        z.DrawImage(bm3, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 4)
                    {
                        z.DrawImage(bm4, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 5)
                    {
                        z.DrawImage(bm5, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 6)
                    {
                        z.DrawImage(bm6, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 7)
                    {
                        z.DrawImage(bm7, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 8)
                    {
                        z.DrawImage(bm8, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 9)
                    {
                        z.DrawImage(bm8, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 10)
                    {
                        z.DrawImage(bm10, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 11)
                    {
                        z.DrawImage(bm11, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 12)
                    {
                        z.DrawImage(bm12, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 13)
                    {
                        z.DrawImage(bm13, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 14)
                    {
                        z.DrawImage(bm14, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 15)
                    {
                        z.DrawImage(bm15, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 16)
                    {
                        z.DrawImage(bm16, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 17)
                    {
                        z.DrawImage(bm17, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 18)
                    {
                        z.DrawImage(bm18, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 19)
                    {
                        z.DrawImage(bm19, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 20)
                    {
                        z.DrawImage(bm20, x + 192, y + 48);
                    }
                    // Empty squares and border cells get their own tiles, so every square of the
                    // 10×10 board is painted.
                    if (brd[c3, c2] == 50)
                    {
                        z.DrawImage(bm50, x + 192, y + 48);
                    }
                    if (brd[c3, c2] == 60)
                    {
                        z.DrawImage(bm60, x + 192, y + 48);
                    }
                    // x steps one 48-px cell per column and is reset at the end of each row, while
                    // y steps one cell per row.
                    x = x + 48 ;
                }
                x = 0; y = y + 48;
            }
        }
        /// <summary>
        /// Redraws the left-hand text panel: the instructions while playing, or the end text and
        /// the GAMEOVER banner, with the score drawn either way.
        /// </summary>
        private void UpdateText()
        {
            // This black fill also covers the board region (x from 192 to 672), so every caller
            // has to call UpdateScreen afterwards to paint the board back.
            z.FillRectangle(blackbr, 0, 0, 680, 600);
            if (gameover == 0)
            { 
                Instructions();
            }
 
            if (gameover == 1)
            {
                EndPrint();
                z.DrawString("GAMEOVER", font10, Brushes.White, 10, 10);
            }
            // The label and the score value are drawn separately, the number at x = 100 just right
            // of the label.
            z.DrawString("Score  =", font14, Brushes.White, 10, 40);
            z.DrawString(score.ToString(), font14, Brushes.White, 100, 40);
        }
        /// <summary>
        /// Draws the rules as twelve lines of 10-point text, 18 px apart from y = 100, inside the
        /// left panel.
        /// </summary>
        private void Instructions()
        {
            z.DrawString(" This is a simple and easy ", font10, Brushes.White, 0, 100);
            z.DrawString("game for those who like it that ", font10, Brushes.White, 0, 100+18);
            z.DrawString("way. ", font10, Brushes.White, 0, 100+2*18);
            z.DrawString(" Pick up any piece with the ", font10, Brushes.White, 0, 100+3*18);
            z.DrawString("mouse and place it on an   ", font10, Brushes.White, 0, 100+4*18);
            z.DrawString("empty square and try to get   ", font10, Brushes.White, 0, 100+5*18);
            z.DrawString("four pieces in a row of the ", font10, Brushes.White, 0, 100+6*18);
            z.DrawString("same color. They will be  ", font10, Brushes.White, 0, 100+7*18);
            z.DrawString("removed from the board and ", font10, Brushes.White, 0, 100+8*18);
            z.DrawString("you will gain points. ", font10, Brushes.White, 0, 100+9*18);
            z.DrawString(" Be careful about spending too ", font10, Brushes.White, 0, 100+10*18);
            z.DrawString("much time. It does get harder. ", font10, Brushes.White, 0, 100+11*18);
            z.DrawString(" ", font10, Brushes.White, 0, 318);
        }
        /// <summary>
        /// Writes one line of 6-point white text on the canvas; EndPrint builds its whole text
        /// block from these calls.
        /// </summary>
        private void Print(string str, int x, int y)
        {
            z.DrawString(str, font7, Brushes.White, x, y);
        }
        /// <summary>
        /// Draws the closing text shown after the game ends, one Print call per line, stepping down
        /// from y = 60.
        /// </summary>
        private void EndPrint()
        {
            Print("This program brought to you by:", 5, 60);
            Print("Riverside Fellowship Hall", 5, 60 + 20);
            Print("100 Sample Street", 5, 60 + 40);
            Print("Anytown, Somestate 555-0100", 5, 60 + 60);
            Print("See our website at:", 5, 60 + 90);
            Print("www.riverside-fellowship.example", 5, 60 + 110);
            Print("Phillippians 4:8  NKJV", 5, 60 + 150);
            Print("Finally, brethren, whatever things are true,", 5, 60 + 180);
            Print("whatever things are noble,whatever things are just,", 5, 60 + 200);
            Print("whatever things are pure, whatever things are lovely,", 5, 60 + 220);
            Print("whatever things are of good report, if there is any", 5, 60 + 240);
            Print("virtue and if there is anything praiseworthy -", 5, 60 + 260);
            Print(" meditate on these things.", 5, 60 + 280);
        }
        /// <summary>
        /// Counts play time only while the game is running. sec reads 0 to 59, so a minute passes
        /// after 60 ticks of 1 s each.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // Once gameover is 1, the clock freezes at the final play time.
            if (gameover == 0)
            {
                sec = sec + 1;
                if (sec > 59)
                {
                    min = min + 1;
                    sec = 0;
                }
            }
        }
        /// <summary>
        /// Runs every 200 ms. It performs a pending computer turn once its delay has passed, then
        /// redraws the clock, the text panel, a tile showing the color just cleared, and the board.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // find stays 0 on ticks with no turn to run, so the tile at (40, 490) shows the 0 tile
            // on those ticks.
            int find = 0;
            // tick only advances while a turn is pending. It is reset by Delay, and the wrap at
            // 10000 keeps it bounded.
            if (cpmove == 1) tick = tick + 1;
            if (tick > 10000) tick = 0;
            // Uses > so the turn fires on the tick after tick reaches turnAt.
            if (tick > turnAt && cpmove == 1)
            {
                // Removing lines comes first, and new pieces are added only when the move cleared
                // nothing. A scoring move is therefore never followed by new pieces in the same
                // turn.
                find = Scan8();
                if (find == 0)
                {
                    AddMorePieces();
                    
                }
                // The end check runs after the pieces are added, since those may fill the last
                // empty squares.
                ScanForEnd();
                // Clearing cpmove lets MouseDown accept presses again. tick then stops advancing
                // until Delay resets it for the next turn.
                cpmove = 0;
            }
            // Clears the right-hand strip (x from 680) where the minutes and seconds are drawn, so
            // old digits do not show through the new ones.
            z.FillRectangle(blackbr, 680, 0, 800, 600);
            z.DrawString(min.ToString(), font10, Brushes.White, 690, 490);
            z.DrawString(sec.ToString(), font10, Brushes.White, 690, 510);
            z.DrawString("minutes", font10, Brushes.White, 690 + 40, 490);
            z.DrawString("seconds", font10, Brushes.White, 690 + 40, 510);
            // UpdateText blacks out the left panel, so the find tile at (40, 490) has to be drawn
            // after it, and UpdateScreen after both to paint the board back.
            UpdateText();
            if (find == 0)
            {
                z.DrawImage(bm0, 40, 490);
            }
            if (find == 1)
            {
                z.DrawImage(bm1, 40, 490);
            }
            if (find == 2)
            {
                z.DrawImage(bm2, 40, 490);
            }
            if (find == 3)
            {
                z.DrawImage(bm3, 40, 490);
            }
            if (find == 4)
            {
                z.DrawImage(bm4, 40, 490);
            }
            if (find == 5)
            {
                z.DrawImage(bm5, 40 + 660, 400);
            }
            if (find == 6)
            {
                z.DrawImage(bm6, 40, 490);
            }
            if (find == 7)
            {
                z.DrawImage(bm7, 40, 490);
            }
            if (find == 8)
            {
                z.DrawImage(bm8, 40, 490);
            }
            if (find == 9)
            {
                z.DrawImage(bm9, 40, 490);
            }
            // Same repaint order as the other handlers: board over the panel text, then a forced
            // immediate repaint of the window.
            UpdateScreen();
            Invalidate();
            Update();
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the two timers created in InitializeComponent, so disposing it also
			// frees them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.DoubleBuffered = true;
            this.Name = "Form1";
            this.Text = "Form1";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }
		#endregion

    }
}
