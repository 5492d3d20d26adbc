/*
 * Runs a two-snake game on a 46 by 30 grid of 25-pixel cells, where a keyboard-driven snake
 * starting top-left and a computer-steered snake starting bottom-left compete for one piece of
 * food. Each timer tick moves both snakes, resolves collisions and eating for the player first and
 * then the AI, picks the AI's next direction, and invalidates the canvas. The canvas Paint handler
 * then redraws the grid, food, AI and player in that order. Key presses only set the player's
 * pending direction, which the next tick applies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnakeKI
{
    public partial class Main : Form
    {
        /// <summary>
        /// Positions are grid cells, not pixels; the second argument marks which snake the shared
        /// collision and steering logic treats as the AI.
        /// </summary>
        Player player = new Player(new Point(0, 0), false); // player 45 x and 29 y max
        Player ai = new Player(new Point(0, 29), true); // player 45 x and 29 y max

        /// <summary>
        /// A single food item shared by both snakes; it is rerolled whenever either head lands on
        /// it.
        /// </summary>
        Food food = new Food();

        private Random random = new Random();
        public Main()
        {
            InitializeComponent();
        }

        private void Draw(object sender, PaintEventArgs e)
        {
            // The order fixes layering because later calls paint over earlier ones, so the
            // player's squares cover the AI's and both cover food and grid.
            DrawLines(sender, e);
            DrawFood(sender, e);
            DrawAI(sender, e);
            DrawPlayer(sender, e);
        }

        private void DrawLines(object sender, PaintEventArgs e)
        {
            Pen gridPen = new Pen(Color.FromArgb(180, 180, 180), 1);
            // Lines sit at pixel i*25-1, the last pixel of each 25-pixel cell, so the 24-pixel
            // squares drawn at cell*25 never cover them; 45 vertical and 29 horizontal lines
            // separate 46 columns and 30 rows.
            for(int i = 1; i < 46; i++)
            {
                e.Graphics.DrawLine(gridPen, (i * 25) - 1, 0, (i * 25) - 1, this.canvas.Size.Height);
            }
            for(int i = 1; i < 30; i++)
            {
                e.Graphics.DrawLine(gridPen, 0, (i * 25) - 1, this.canvas.Size.Width, (i * 25) - 1);
            }
            gridPen.Dispose();
        }

        private void DrawFood(object sender, PaintEventArgs e)
        {
            Brush foodBackgroundBrush = new SolidBrush(Color.FromArgb(80, 220, 50));
            e.Graphics.FillRectangle(foodBackgroundBrush, food.position.X * 25, food.position.Y * 25, 24, 24);
            foodBackgroundBrush.Dispose();
        }

        private void DrawAI(object sender, PaintEventArgs e)
        {
            Brush snakeHeadBrush = new SolidBrush(Color.FromArgb(70, 10, 10));
            Brush snakeBodyBrush = new SolidBrush(Color.FromArgb(160, 40, 40));

            // The body is drawn from index 1 and the head last, so the head stays visible when
            // segments share a cell, as they all do right after spawning.
            for (int i = 1; i < ai.length; i++)
            {
                e.Graphics.FillRectangle(snakeBodyBrush, ai.position[i].X * 25, ai.position[i].Y * 25, 24, 24);
            }
            e.Graphics.FillRectangle(snakeHeadBrush, ai.position[0].X * 25, ai.position[0].Y * 25, 24, 24);
            snakeHeadBrush.Dispose();
            snakeBodyBrush.Dispose();
        }

        private void DrawPlayer(object sender, PaintEventArgs e)
        {
            Brush snakeHeadBrush = new SolidBrush(Color.FromArgb(10, 40, 60));
            Brush snakeBodyBrush = new SolidBrush(Color.FromArgb(40, 110, 160));

            // Same layering as the AI: body first, head on top.
            for (int i = 1; i < player.length; i++)
            {
                e.Graphics.FillRectangle(snakeBodyBrush, player.position[i].X * 25, player.position[i].Y * 25, 24, 24);
            }
            e.Graphics.FillRectangle(snakeHeadBrush, player.position[0].X * 25, player.position[0].Y * 25, 24, 24);
            snakeHeadBrush.Dispose();
            snakeBodyBrush.Dispose();
        }

        private void GameLoop(object sender, EventArgs e)
        {
            // Both snakes move before either is checked, so each collision test sees the other's
            // new cells; AIMovement runs afterwards and only sets the direction applied on the
            // next tick.
            player.Move();
            ai.Move();
            // The player is handled first, so if it loses its last life the AI is reset before the
            // AI's own check runs.
            MovePlayer(player);
            MovePlayer(ai);

            AIMovement();
            
            canvas.Invalidate();
        }

        private void MovePlayer(Player snake)
        {
            if (!snake.isAI)
            {
                // The player's head is tested against its own body, every AI segment and the grid
                // edges.
                if (snake.CheckCollision(ai))
                {
                    // Collide returns true only when lives fell below zero. The speed then returns
                    // to 200 ms and the AI is forced through a full reset: its lives, set to -1,
                    // drop to -2 in Die, which triggers Respawn to 3 lives and length 10, and
                    // lives is then overwritten with 4.
                    if (snake.Collide())
                    {
                        this.clock.Interval = 200;
                        ai.lives = -1;
                        ai.Collide();
                        ai.lives = 4;
                    }
                    // Set after Collide, so on game over it shows the refilled count of 3 rather
                    // than a negative value.
                    this.labelLives.Text = "♥ " + snake.lives.ToString();
                }

                if (snake.CheckForFood(food.position))
                {
                    snake.Eat();
                    // The new spot avoids both snakes, including the segment Eat just added.
                    food.Generate(player.position, ai.position);
                    // Each food the player eats shortens the tick by 2 ms. Starting at 200, 92
                    // meals bring it to 16, after which the condition fails and the speed stays
                    // fixed.
                    if(this.clock.Interval > 16)
                    {
                        this.clock.Interval -= 2;
                    }
                }
            }
            else
            {
                // The AI's losses never end the game here. Collide's result is ignored and only
                // the label changes, so after a Respawn the label reads 3 again.
                if (snake.CheckCollision(player))
                {
                    snake.Collide();
                    kiLives.Text = "KI " + snake.lives;
                }

                // AI meals grow the AI but leave the tick interval unchanged.
                if (snake.CheckForFood(food.position)) 
                {
                    snake.Eat();
                    food.Generate(player.position, ai.position);
                }
            }
        }

        private void ChangeDirection(object sender, KeyEventArgs e)
        {
            // Only the pending direction changes; the false returned for a refused reversal is
            // ignored for the player.
            player.ChangeDirection(e.KeyCode);
        }

        /// <summary>
        /// Steers the AI greedily toward the food, with up to two axis-ordered tries and a random
        /// fallback. The counter runs 2, 1, 0: at 2 a random axis is preferred and at 1 the other
        /// one. Setting attempts to -1 after a safe choice ends the loop, because the decrement
        /// makes it -2. The fallback runs only at 0, which is reached when neither try yielded a
        /// free next cell.
        /// </summary>
        private void AIMovement()
        {
            int maxAttempts = 2;
            bool firstAxis = false;

            for(int attempts = maxAttempts; attempts >= 0; attempts--)
            {
                if(attempts == maxAttempts)
                {
                    firstAxis = random.Next(2) != 0;
                }
                if(attempts == 1)
                {
                    firstAxis = !firstAxis;
                }
                if(attempts != 0)
                {
                    // With the vertical axis preferred, the AI moves toward the food's row,
                    // switching to the horizontal axis if that move would reverse the snake or the
                    // row already matches. The horizontal block mirrors this and can hand back to
                    // a second vertical block, so one try may visit vertical, horizontal and
                    // vertical again.
                    if(firstAxis)
                    {
                        if(food.position.Y > ai.position[0].Y)
                        {
                            if(!ai.ChangeDirection(Keys.Down))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else if(food.position.Y < ai.position[0].Y)
                        {
                            if (!ai.ChangeDirection(Keys.Up))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else
                        {
                            firstAxis = false;
                        }
                    }
                    if (!firstAxis)
                    {
                        if (food.position.X > ai.position[0].X)
                        {
                            if (!ai.ChangeDirection(Keys.Right))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else if (food.position.X < ai.position[0].X)
                        {
                            if (!ai.ChangeDirection(Keys.Left))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else
                        {
                            firstAxis = true;
                        }
                    }
                    if (firstAxis)
                    {
                        if (food.position.Y > ai.position[0].Y)
                        {
                            if (!ai.ChangeDirection(Keys.Down))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else if (food.position.Y < ai.position[0].Y)
                        {
                            if (!ai.ChangeDirection(Keys.Up))
                            {
                                firstAxis = !firstAxis;
                            }
                        }
                        else
                        {
                            firstAxis = false;
                        }
                    }
                    // ChangeDirection refuses reversals, so food straight behind in the same
                    // column makes the snake turn sideways at random. For example, a head at
                    // (5,10) heading up with food at (5,14) turns left or right.
                    if ((food.position.X == ai.position[0].X && food.position.Y > ai.position[0].Y && ai.direction == "up") || 
                        (food.position.X == ai.position[0].X && food.position.Y < ai.position[0].Y && ai.direction == "down"))
                    {
                        if(random.Next(2) != 0)
                        {
                            ai.ChangeDirection(Keys.Left);
                        }
                        else
                        {
                            ai.ChangeDirection(Keys.Right);
                        }
                    }
                    // The same rule for food straight behind in the same row, turning up or down
                    // at random.
                    if ((food.position.Y == ai.position[0].Y && food.position.X > ai.position[0].X && ai.direction == "left") || 
                        (food.position.Y == ai.position[0].Y && food.position.X < ai.position[0].X && ai.direction == "right"))
                    {
                        if (random.Next(2) != 0)
                        {
                            ai.ChangeDirection(Keys.Up);
                        }
                        else
                        {
                            ai.ChangeDirection(Keys.Down);
                        }
                    }
                    // The cell the pending direction would enter is tested against the AI's body
                    // without its head, every player segment and the grid edges; a free cell
                    // accepts the choice and ends the search.
                    if (ai.newDirection == "up")
                    {
                        if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X, ai.position[0].Y - 1), player))
                        {
                            attempts = -1;
                        }
                    }
                    else if (ai.newDirection == "right")
                    {
                        if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X + 1, ai.position[0].Y), player))
                        {
                            attempts = -1;
                        }
                    }
                    else if (ai.newDirection == "down")
                    {
                        if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X, ai.position[0].Y + 1), player))
                        {
                            attempts = -1;
                        }
                    }
                    else
                    {
                        if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X - 1, ai.position[0].Y), player))
                        {
                            attempts = -1;
                        }
                    }
                }
                // The fallback after both tries collects every free neighbouring cell, drops the
                // one that would reverse the current direction and picks one at random. If none
                // remains, the last direction set above is kept.
                if(attempts == 0)
                {
                    List<string> directions = new List<string>();
                    if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X, ai.position[0].Y - 1), player))
                    {
                        directions.Add("up");
                    }
                    if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X + 1, ai.position[0].Y), player))
                    {
                        directions.Add("right");
                    }
                    if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X, ai.position[0].Y + 1), player))
                    {
                        directions.Add("down");
                    }
                    if (!ai.CheckCollisionOnCoordinate(new Point(ai.position[0].X - 1, ai.position[0].Y), player))
                    {
                        directions.Add("left");
                    }
                    for(int i = 0; i < directions.Count; i++)
                    {
                        if (directions[i] == "up" && ai.direction == "down")
                        {
                            directions.RemoveAt(i);
                        }
                        else if (directions[i] == "right" && ai.direction == "left")
                        {
                            directions.RemoveAt(i);
                        }
                        else if (directions[i] == "down" && ai.direction == "up")
                        {
                            directions.RemoveAt(i);
                        }
                        else if (directions[i] == "left" && ai.direction == "right")
                        {
                            directions.RemoveAt(i);
                        }
                    }
                    if(directions.Count > 0)
                    {
                        int index = random.Next(directions.Count);

                        if (directions[index] == "up")
                        {
                            ai.ChangeDirection(Keys.Up);
                        }
                        else if (directions[index] == "right")
                        {
                            ai.ChangeDirection(Keys.Right);
                        }
                        else if (directions[index] == "down")
                        {
                            ai.ChangeDirection(Keys.Down);
                        }
                        else if (directions[index] == "left")
                        {
                            ai.ChangeDirection(Keys.Left);
                        }
                    }
                }
            }
        }
    }
}
