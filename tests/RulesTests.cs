/*
 * Checks Player and Food without a form: which keys ChangeDirection accepts, what counts as a
 * collision on the 46 by 30 grid, and where Food.Generate places food given two lists of taken
 * cells. Snakes are built from a start cell and a flag, and their position arrays are edited by
 * hand to lay out each case.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SnakeKI.Tests
{
    /// <summary>
    /// The rules of Player and Food that the jobs rest on.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void ChangeDirectionTakesArrowsAndWasdAlikeAndRefusesReversalsAndOtherKeys()
        {
            // A new snake's buffered direction is right, so Left and A are reversals and Enter is
            // no steering key; each returns false.
            Player snake = new Player(new Point(5, 5), false);
            Assert.False(snake.ChangeDirection(Keys.Left));
            Assert.False(snake.ChangeDirection(Keys.A));
            Assert.False(snake.ChangeDirection(Keys.Enter));
            Assert.Equal("right", snake.newDirection);

            foreach (Keys[] pair in new[] { new[] { Keys.Up, Keys.W }, new[] { Keys.Down, Keys.S } })
            {
                foreach (Keys key in pair)
                {
                    // Reset each time so every key is judged from right, where both up and down
                    // are allowed.
                    snake.newDirection = "right";
                    Assert.True(snake.ChangeDirection(key));
                }
            }
            Assert.Equal("down", snake.newDirection);

            // The reversal is judged against the direction last moved in, not the buffered one.
            snake.ChangeDirection(Keys.W);
            Assert.False(snake.ChangeDirection(Keys.Left));
            // Moves up from (5,5) to (5,4); now S and Down are reversals, while A is not.
            snake.Move();
            Assert.True(snake.ChangeDirection(Keys.A));
            Assert.False(snake.ChangeDirection(Keys.S));
            Assert.False(snake.ChangeDirection(Keys.Down));
            snake.Move();
            // Up, then left: (5,5) to (5,4) to (4,4), so D and Right are the reversal.
            Assert.Equal(new Point(4, 4), snake.position[0]);
            Assert.False(snake.ChangeDirection(Keys.D));
            Assert.False(snake.ChangeDirection(Keys.Right));
        }

        [Fact]
        public void CollisionsCountWallsOwnBodyAndTheWholeOtherSnake()
        {
            Player snake = new Player(new Point(0, 0), false);
            Player other = new Player(new Point(10, 10), true);
            // Body cells run from (8,0) to (0,0), so the tail, index 9, sits on (0,0).
            for (int i = 1; i < 10; i++)
            {
                snake.position[i] = new Point(9 - i, 0);
            }
            // (45,29) is the bottom-right cell, inside columns 0 to 45 and rows 0 to 29.
            snake.position[0] = new Point(45, 29);
            Assert.False(snake.CheckCollision(other));
            Assert.False(snake.CheckCollisionOnCoordinate(new Point(20, 20), other));

            // One step past any edge counts as a collision.
            foreach (Point outside in new[] { new Point(46, 5), new Point(-1, 5), new Point(5, 30), new Point(5, -1) })
            {
                snake.position[0] = outside;
                Assert.True(snake.CheckCollision(other));
                Assert.True(snake.CheckCollisionOnCoordinate(outside, other));
            }

            snake.position[0] = new Point(0, 0);
            Assert.True(snake.CheckCollision(other));
            Assert.True(snake.CheckCollisionOnCoordinate(new Point(0, 0), other));

            // A head on the other snake's cell counts, and so does any other cell of it; (12,10)
            // is on neither snake.
            snake.position[0] = new Point(10, 10);
            Assert.True(snake.CheckCollision(other));
            other.position[0] = new Point(11, 10);
            Assert.True(snake.CheckCollisionOnCoordinate(new Point(11, 10), other));
            Assert.False(snake.CheckCollisionOnCoordinate(new Point(12, 10), other));
        }

        [Fact]
        public void NewFoodLandsOnTheOnlyCellThatNeitherSnakeCovers()
        {
            // All 1380 cells of the 46 by 30 grid, row by row; removing (17,23) leaves 1379.
            List<Point> cells = Enumerable.Range(0, 46 * 30).Select(i => new Point(i % 46, i / 46)).ToList();
            Point free = new Point(17, 23);
            cells.Remove(free);

            Food food = new Food();
            // The 1379 taken cells are split 700 and 679 between the two lists, so (17,23) is the
            // only cell left.
            food.Generate(cells.Take(700).ToList(), cells.Skip(700).ToList());
            Assert.Equal(free, food.position);
        }
    }
}
