/*
 * xUnit tests drive Form1 through reflection: they call its private mouse handlers and timer ticks
 * directly and read its private fields. Start shows the form and stops both timers, so each test
 * decides when a tick happens. Press turns board coordinates into pixels. Turn ticks timer1 until
 * the computer's move ends. The tests then check the board array, score, clock, game-over flag and
 * the pixels drawn into bmp1.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FOURINAROW.Tests
{
	public class Form1Tests
	{
		// Form1's members are private: this reaches a field (no args) or calls a method by name.
		static object My(Form1 f, string name, params object[] args)
		{
			// Public and private, instance and static members are all searched, so the same helper
			// also reaches the static bmp1 with a null form.
			BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo field = typeof(Form1).GetField(name, any);
			// A field takes precedence over a method of the same name. Without a field, the method
			// lookup by name is invoked with args.
			return field != null ? field.GetValue(f) : typeof(Form1).GetMethod(name, any).Invoke(f, args);
		}

		// Shows the form (raising Load); the tests call the timers by name, so the real ones stop.
		static Form1 Start()
		{
			Form1 f = new Form1();
			f.Show();
			((Timer)My(f, "timer1")).Stop();
			((Timer)My(f, "timer2")).Stop();
			return f;
		}

		// Moves the pointer over cell [r, c] and presses there.
		static void Press(Form1 f, int r, int c)
		{
			// The board starts at pixel (192, 48) with 48-pixel cells, and 24 aims at the centre,
			// so cell [4,3] is x 192+144+24=360, y 48+192+24=264.
			My(f, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 192 + 48 * c + 24, 48 + 48 * r + 24, 0));
			My(f, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 192 + 48 * c + 24, 48 + 48 * r + 24, 0));
		}

		static void Turn(Form1 f)
		{
			// The cap of 20 ticks makes a turn that never finishes fail the assert below instead
			// of looping.
			for (int i = 0; i < 20 && (int)My(f, "cpmove") == 1; i++) My(f, "timer1_Tick", null, null);
			Assert.Equal(0, (int)My(f, "cpmove"));
		}

		static int Disks(int[,] brd)
		{
			int n = 0;
			// Any value below 50 counts as a disk, and 50 marks an empty cell.
			foreach (int v in brd) if (v < 50) n++;
			return n;
		}

		static void AssertPixel(Color expected, int r, int c, int dx, int dy)
		{
			Bitmap bmp1 = (Bitmap)My(null, "bmp1");
			Assert.Equal(expected.ToArgb(), bmp1.GetPixel(192 + 48 * c + dx, 48 + 48 * r + dy).ToArgb());
		}

		[Fact]
		public void StartDrawsBorderEmptySquaresAndTheFiveDisks()
		{
			Form1 f = Start();
			My(f, "timer1_Tick", null, null);
			// An offset of 24 samples a square's centre, and 22 samples inside a disk.
			AssertPixel(Color.DarkSlateGray, 0, 0, 24, 24);
			AssertPixel(Color.FromArgb(180, 180, 220), 1, 1, 24, 24);
			AssertPixel(Color.Aqua, 4, 3, 22, 22);
			AssertPixel(Color.Yellow, 4, 4, 22, 22);
			AssertPixel(Color.Green, 4, 5, 22, 22);
			AssertPixel(Color.Red, 5, 4, 22, 22);
			AssertPixel(Color.Lime, 5, 5, 22, 22);
		}

		[Fact]
		public void PressPicksUpThenDropsOnAnEmptySquare()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			Press(f, 4, 3);
			// Picking up empties the cell to 50 and sets move to 2. Dropping the colour-1 disk on
			// [2,2] resets move to 1 and sets cpmove, so the computer's turn starts.
			Assert.Equal(50, brd[4, 3]);
			Assert.Equal(2, (int)My(f, "move"));
			Press(f, 2, 2);
			Assert.Equal(1, brd[2, 2]);
			Assert.Equal(1, (int)My(f, "move"));
			Assert.Equal(1, (int)My(f, "cpmove"));
		}

		[Fact]
		public void FourInARowAreClearedAndScoreWithNoNewDisks()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			// The colour-1 disk from [4,3] dropped at [2,4] completes columns 1 to 4 of row 2.
			brd[2, 1] = brd[2, 2] = brd[2, 3] = 1;
			Press(f, 4, 3);
			Press(f, 2, 4);
			int before = Disks(brd);
			Turn(f);
			for (int c = 1; c <= 4; c++) Assert.Equal(50, brd[2, c]);
			// One cleared run scores 10, and a clearing turn adds nothing, so the count drops by
			// exactly 4.
			Assert.Equal(10, (int)My(f, "score"));
			Assert.Equal(before - 4, Disks(brd));
		}

		[Fact]
		public void TurnThatClearsNothingAddsDisks()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			Press(f, 4, 3);
			Press(f, 7, 7);
			int before = Disks(brd);
			Turn(f);
			Assert.True(Disks(brd) > before);
		}

		[Fact]
		public void FullBoardEndsTheGame()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			// No two neighbours in any direction share a colour, so no four in a row can form.
			for (int r = 1; r <= 8; r++)
				for (int c = 1; c <= 8; c++) brd[r, c] = (r + 2 * c) % 5 + 1;
			// Emptying [1,1] gives the [8,8] disk a legal target. Reaching 64 disks means the turn
			// refilled [8,8].
			brd[1, 1] = 50;
			Press(f, 8, 8);
			Press(f, 1, 1);
			Turn(f);
			Assert.Equal(64, Disks(brd));
			Assert.Equal(1, (int)My(f, "gameover"));
			int sec = (int)My(f, "sec");
			// With gameover set, a clock tick leaves sec unchanged, and a press changes neither
			// the board nor move.
			My(f, "timer2_Tick", null, null);
			Assert.Equal(sec, (int)My(f, "sec"));
			int disk = brd[4, 4];
			Press(f, 4, 4);
			Assert.Equal(disk, brd[4, 4]);
			Assert.Equal(1, (int)My(f, "move"));
		}

		[Fact]
		public void ClockRollsOverAfterFiftyNineSeconds()
		{
			Form1 f = Start();
			// Fifty-nine ticks read 0:59, and the sixtieth rolls over to 1:00.
			for (int i = 0; i < 59; i++) My(f, "timer2_Tick", null, null);
			Assert.Equal(0, (int)My(f, "min"));
			Assert.Equal(59, (int)My(f, "sec"));
			My(f, "timer2_Tick", null, null);
			Assert.Equal(1, (int)My(f, "min"));
			Assert.Equal(0, (int)My(f, "sec"));
		}

		[Fact]
		public void Scan8ClearsColumnsDiagonalsAndARunOfFiveOnce()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			for (int i = 0; i < 4; i++)
			{
				// Column 1 holds four of colour 3, and the anti-diagonal [8,5] to [5,8] holds four
				// of colour 2, so Scan8 returns 2 and scores 20.
				brd[1 + i, 1] = 3;
				brd[8 - i, 5 + i] = 2;
			}
			Assert.Equal(2, (int)My(f, "Scan8"));
			Assert.Equal(20, (int)My(f, "score"));
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(50, brd[1 + i, 1]);
				Assert.Equal(50, brd[8 - i, 5 + i]);
			}
			// A run of five adds only 10 and leaves [2,6], so it counts once.
			for (int c = 2; c <= 6; c++) brd[2, c] = 5;
			My(f, "Scan8");
			Assert.Equal(30, (int)My(f, "score"));
			Assert.Equal(5, brd[2, 6]);
		}

		[Fact]
		public void PressesThatMissChangeNothing()
		{
			Form1 f = Start();
			int[,] brd = (int[,])My(f, "brd");
			int[,] start = (int[,])brd.Clone();
			// Point (10,10) lies left of x 192, so it hits no cell.
			My(f, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
			My(f, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
			Assert.Equal(start, brd);
			Assert.Equal(1, (int)My(f, "move"));
			Press(f, 4, 3);
			// Pressing the occupied [4,4] while holding a disk keeps move at 2 and leaves the
			// cell's value unchanged.
			Press(f, 4, 4);
			Assert.Equal(2, (int)My(f, "move"));
			Assert.Equal(2, brd[4, 4]);
		}
	}
}
