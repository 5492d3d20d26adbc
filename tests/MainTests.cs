/*
 * Drives the game through its own event paths: Press raises the form's KeyDown event and Tick
 * raises the clock's Tick event by invoking their protected On methods, and Field reads the form's
 * private player, ai, food and label fields so each test can set up a board and check it. Every
 * test starts from NewGame, which moves the food to (40,15), away from both snakes' start cells
 * (0,0) and (0,29). Steering takes effect only on the following tick, so tests press keys first,
 * then call Tick, then inspect positions, lengths, lives labels and the clock interval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SnakeKI.Tests
{
    /// <summary>
    /// The jobs of the game, played on the Main form as Program creates it: keys go through its
    /// KeyDown event and ticks through its clock's Tick event.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// Private instance members, used to reach the form's fields and the protected methods that
        /// raise events.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(Main form, string name)
        {
            // If the form has no field by this name, GetField returns null and GetValue throws, so
            // a renamed field fails the test.
            return (T)typeof(Main).GetField(name, Hidden).GetValue(form);
        }

        static void Tick(Main form)
        {
            // OnTick raises the Tick event at once, so one call is one game step, with no wait for
            // Interval.
            typeof(Timer).GetMethod("OnTick", Hidden).Invoke(form.clock, new object[] { EventArgs.Empty });
        }

        static void Press(Main form, Keys key)
        {
            // OnKeyDown raises the form's KeyDown event with this key as if it were pressed, with
            // no message loop running.
            typeof(Control).GetMethod("OnKeyDown", Hidden).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Creates the form with the food on a far cell, so that no random food meets a snake
        /// before a test places it.
        /// </summary>
        static Main NewGame(out Player player, out Player ai, out Food food)
        {
            Main form = new Main();
            player = Field<Player>(form, "player");
            ai = Field<Player>(form, "ai");
            food = Field<Food>(form, "food");
            // (40,15) lies on neither snake's path in these tests, so nothing is eaten until a
            // test moves the food.
            food.position = new Point(40, 15);
            return form;
        }

        static string Text(Main form, string label)
        {
            return Field<Label>(form, label).Text;
        }

        [Fact]
        public void StartShowsSidebarGridFoodAndSnakesAndTheClockMovesThem()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                Assert.Equal("Snake", form.Text);
                Assert.IsType<Icon>(new ComponentResourceManager(typeof(Main)).GetObject("$this.Icon"));
                Assert.Equal(new[] { "Snake", "♥ 3", "KI 3" }, new[] { Text(form, "labelTitle"), Text(form, "labelLives"), Text(form, "kiLives") });
                Assert.True(form.clock.Enabled);
                Assert.Equal(200, form.clock.Interval);

                // One tick moves both snakes one cell right from their start cells (0,0) and
                // (0,29).
                Tick(form);
                Assert.Equal(new Point(1, 0), player.position[0]);
                Assert.Equal(new Point(1, 29), ai.position[0]);

                PictureBox canvas = Field<PictureBox>(form, "canvas");
                using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Paints the canvas into a bitmap by raising its Paint event; cells are 25
                    // pixels square, so cell (x,y) has its centre at (x*25+12, y*25+12).
                    typeof(Control).GetMethod("OnPaint", Hidden).Invoke(canvas, new object[] { new PaintEventArgs(graphics, canvas.ClientRectangle) });
                    // x = 45*25-1 = 1124, the last pixel before column 45, shows the grid's grey,
                    // so the grid reaches the last of the 46 columns.
                    Assert.Equal(Color.FromArgb(180, 180, 180).ToArgb(), bitmap.GetPixel(45 * 25 - 1, 300).ToArgb());
                    Assert.Equal(Color.FromArgb(80, 220, 50).ToArgb(), bitmap.GetPixel(40 * 25 + 12, 15 * 25 + 12).ToArgb());
                    // The player's head is now on (1,0) and its body on (0,0), drawn in different
                    // shades; the computer's snake does the same at row 29.
                    Assert.Equal(Color.FromArgb(10, 40, 60).ToArgb(), bitmap.GetPixel(25 + 12, 12).ToArgb());
                    Assert.Equal(Color.FromArgb(40, 110, 160).ToArgb(), bitmap.GetPixel(12, 12).ToArgb());
                    Assert.Equal(Color.FromArgb(70, 10, 10).ToArgb(), bitmap.GetPixel(25 + 12, 29 * 25 + 12).ToArgb());
                    Assert.Equal(Color.FromArgb(160, 40, 40).ToArgb(), bitmap.GetPixel(12, 29 * 25 + 12).ToArgb());
                }
            }
        }

        [Fact]
        public void KeysSteerThePlayerOnTheNextTickAndReversalsAndOtherKeysAreRefused()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                // The key only buffers a direction: the head stays put until the next tick.
                Press(form, Keys.S);
                Assert.Equal(new Point(0, 0), player.position[0]);
                Tick(form);
                Assert.Equal(new Point(0, 1), player.position[0]);

                // Up would reverse the downward move and Space is no steering key, so both are
                // ignored and the tick keeps going down.
                Press(form, Keys.Up);
                Press(form, Keys.Space);
                Tick(form);
                Assert.Equal(new Point(0, 2), player.position[0]);

                Press(form, Keys.Right);
                Tick(form);
                Assert.Equal(new Point(1, 2), player.position[0]);
            }
        }

        [Fact]
        public void EatingGrowsTheSnakeMovesTheFoodOffBothSnakesAndSpeedsTheClockDownToSixteen()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                // Ten ticks take the head from (0,0) to (10,0), next to the food placed at (11,0).
                for (int i = 0; i < 10; i++)
                {
                    Tick(form);
                }
                food.position = new Point(11, 0);
                Tick(form);
                Assert.Equal(11, player.length);
                // Eating adds one segment and takes 2 off the interval: 200 becomes 198.
                Assert.Equal(198, form.clock.Interval);
                Assert.DoesNotContain(food.position, player.position.Concat(ai.position));

                // After one more move without eating, all 11 cells are distinct, so the added
                // segment has a cell of its own.
                food.position = new Point(40, 15);
                Tick(form);
                Assert.Equal(11, player.position.Distinct().Count());

                // At an interval of 16, eating still grows the snake but no longer lowers the
                // interval.
                form.clock.Interval = 16;
                food.position = new Point(13, 0);
                Tick(form);
                Assert.Equal(12, player.length);
                Assert.Equal(16, form.clock.Interval);
            }
        }

        [Fact]
        public void CrashesCostLivesAndThePlayersLastLifeStartsTheGameOver()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                // Down from row 29 is the wall, so the computer crashes once here and drops to two
                // lives.
                ai.newDirection = "down";
                foreach (string lives in new[] { "♥ 2", "♥ 1", "♥ 0" })
                {
                    // Up from the start cell (0,0) leads off the grid; each crash costs a life and
                    // puts every cell of the snake back on (0,0).
                    Press(form, Keys.Up);
                    Tick(form);
                    Assert.Equal(lives, Text(form, "labelLives"));
                    Assert.All(player.position, cell => Assert.Equal(new Point(0, 0), cell));
                }

                // Both snakes grow to 11, so the reset below shows both lengths going back to 10.
                player.Eat();
                ai.Eat();
                Assert.Equal("KI 2", Text(form, "kiLives"));
                // Set below 200 so the reset of the interval is visible.
                form.clock.Interval = 100;
                // A crash while the label reads ♥ 0 ends the game: both snakes, their lives, the
                // labels and the clock return to their start values.
                Press(form, Keys.Up);
                Tick(form);

                Assert.Equal(200, form.clock.Interval);
                Assert.Equal(new[] { 3, 10, 3, 10 }, new[] { player.lives, player.length, ai.lives, ai.length });
                Assert.Equal(new[] { "♥ 3", "KI 3" }, new[] { Text(form, "labelLives"), Text(form, "kiLives") });
                Assert.All(player.position, cell => Assert.Equal(new Point(0, 0), cell));
                Assert.All(ai.position, cell => Assert.Equal(new Point(0, 29), cell));
            }
        }

        [Fact]
        public void TheComputerChasesTheFoodEatsAndLosesLivesWithoutEndingThePlayersGame()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                // With the food straight up in column 1, the computer picks up once its head is on
                // (1,29).
                food.position = new Point(1, 10);
                Tick(form);
                Assert.Equal("up", ai.newDirection);

                // The head moves up onto (1,28) and eats; unlike the player's meals, this leaves
                // the interval at 200.
                food.position = new Point(1, 28);
                Tick(form);
                Assert.Equal(11, ai.length);
                Assert.Equal(200, form.clock.Interval);
                Assert.DoesNotContain(food.position, player.position.Concat(ai.position));

                // Forced down from (1,28) into its own body on (1,29), the computer loses a life
                // and is reset to (0,29).
                ai.newDirection = "down";
                Tick(form);
                Assert.Equal("KI 2", Text(form, "kiLives"));
                Assert.All(ai.position, cell => Assert.Equal(new Point(0, 29), cell));

                // A crash at zero lives resets only the computer, to 3 lives and length 10; the
                // player, four ticks on at (4,0), keeps its game and lives.
                ai.lives = 0;
                ai.newDirection = "down";
                Tick(form);
                Assert.Equal(new[] { 3, 10 }, new[] { ai.lives, ai.length });
                Assert.Equal("KI 3", Text(form, "kiLives"));
                Assert.Equal(new Point(4, 0), player.position[0]);
                Assert.Equal("♥ 3", Text(form, "labelLives"));
            }
        }

        [Fact]
        public void TheComputerRefusesATurnIntoABodyAndTakesAFreeDirection()
        {
            using (Main form = NewGame(out Player player, out Player ai, out Food food))
            {
                food.position = new Point(1, 10);
                // A player cell on (1,28) blocks the turn up toward the food from the computer's
                // head on (1,29), so it takes right instead.
                player.position[3] = new Point(1, 28);
                Tick(form);
                Assert.Equal("right", ai.newDirection);
            }
        }
    }
}
