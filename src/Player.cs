/*
 * Models one snake as a list of grid cells with the head at index 0, plus its lives, committed
 * direction and pending direction. Input or the AI writes the pending direction through
 * ChangeDirection, and Move commits it and shifts the body one cell. Collision checks compare the
 * head or a candidate cell with both snakes and the 46 by 30 grid bounds. Collide clears the body,
 * resets the direction to right and rebuilds the snake stacked on its spawn cell.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnakeKI
{
    internal class Player
    {
        /// <summary>
        /// Segment count that every loop uses; Eat and Respawn change it, and Spawn builds position
        /// to match it.
        /// </summary>
        public int length;
        public List<Point> position = new List<Point>();
        /// <summary>
        /// The direction actually moved last. newDirection holds the pending one and is copied here
        /// at the start of each Move, so of several key presses in one tick only the last accepted
        /// one counts.
        /// </summary>
        public string direction;
        public int lives;
        public bool isAI;

        private Point defaultPosition;
        public string newDirection;

        public Player(Point pos, bool ai)
        {
            this.defaultPosition = pos;
            this.isAI = ai;
            this.length = 10;
            this.lives = 3;
            this.ResetDirection();
            this.Spawn();
        }

        public void Move()
        {
            this.direction = this.newDirection;
            // Going from the tail forward copies each segment onto the cell ahead of it before the
            // head moves, which vacates the tail cell. Right after a spawn every segment shares
            // the spawn cell, and the body unfolds one cell per tick.
            for (int i = (length-1); i > 0; i--)
            {
                position[i] = position[i - 1];
            }
            switch (direction)
            {
                case "right":
                    position[0] = new Point(position[0].X + 1, position[0].Y);
                    break;
                case "down":
                    position[0] = new Point(position[0].X, position[0].Y + 1);
                    break;
                case "left":
                    position[0] = new Point(position[0].X - 1, position[0].Y);
                    break;
                case "up":
                    position[0] = new Point(position[0].X, position[0].Y - 1);
                    break;
            }
        }

        public bool ChangeDirection(Keys key)
        {
            // Arrow keys and WASD are equivalent. A turn is refused with false only when it
            // reverses the committed direction, not the pending one; any other key also returns
            // false and changes nothing.
            if ((key == Keys.Up && direction != "down") || (key == Keys.W && direction != "down"))
            {
                newDirection = "up";
                return true;
            }
            else if ((key == Keys.Up && direction == "down") || (key == Keys.W && direction == "down"))
            {
                return false;
            }
            else if ((key == Keys.Right && direction != "left") || (key == Keys.D && direction != "left"))
            {
                newDirection = "right";
                return true;
            }
            else if ((key == Keys.Right && direction == "left") || (key == Keys.D && direction == "left"))
            {
                return false;
            }
            else if ((key == Keys.Down && direction != "up") || (key == Keys.S && direction != "up"))
            {
                newDirection = "down";
                return true;
            }
            else if ((key == Keys.Down && direction == "up") || (key == Keys.S && direction == "up"))
            {
                return false;
            }
            else if ((key == Keys.Left && direction != "right") || (key == Keys.A && direction != "right"))
            {
                newDirection = "left";
                return true;
            }
            else if ((key == Keys.Left && direction == "right") || (key == Keys.A && direction == "right"))
            {
                return false;
            }
            return false;
        }

        public bool CheckCollision(Player otherPlayer)
        {
            // The loop starts at 1 because index 0 is the head being tested. The other snake is
            // checked from index 0, so head-on meetings count.
            for (int i = 1; i < length; i++)
            {
                if (position[0] == position[i])
                {
                    return true;
                }
            }
            for (int i = 0; i < otherPlayer.length; i++)
            {
                if (position[0] == otherPlayer.position[i])
                {
                    return true;
                }
            }
            // Valid cells are X 0–45 and Y 0–29, matching the 46 by 30 grid.
            if(position[0].X > 45)
            {
                return true;
            }
            if (position[0].X < 0)
            {
                return true;
            }
            if (position[0].Y > 29)
            {
                return true;
            }
            if (position[0].Y < 0)
            {
                return true;
            }
            return false;
        }
        public bool CheckCollisionOnCoordinate(Point point, Player otherPlayer)
        {
            for (int i = 1; i < length; i++)
            {
                if (point == position[i])
                {
                    return true;
                }
            }
            for (int i = 0; i < otherPlayer.length; i++)
            {
                if (point == otherPlayer.position[i])
                {
                    return true;
                }
            }
            if (point.X > 45)
            {
                return true;
            }
            if (point.X < 0)
            {
                return true;
            }
            if (point.Y > 29)
            {
                return true;
            }
            if (point.Y < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the point lies on any segment, head included.
        /// </summary>
        public bool CheckCollision(Point food)
        {
            for (int i = 0; i < length; i++)
            {
                if (food == position[i])
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckForFood(Point food)
        {
            return position[0] == food;
        }

        public void Eat()
        {
            this.length++;
            // After the increment, length-2 is the old last index, so the new segment duplicates
            // the tail cell and separates from it as the snake moves on.
            position.Add(position[length - 2]);
        }

        public bool Collide()
        {
            // Die clears the list before Spawn refills it; without the clear, Spawn would append
            // to the old body. A snake with lives left keeps its grown length when it respawns.
            bool gameOver = Die();
            ResetDirection();
            Spawn();
            return gameOver;
        }

        private bool Die()
        {
            bool gameOver = false;
            position.Clear();
            lives--;
            // For example, lives at 0 drop to -1, so lives return to 3, length to 10, and true is
            // reported.
            if (lives < 0)
            {
                Respawn();
                gameOver = true;
            }
            return gameOver;
        }

        private void Spawn()
        {
            for (int i = 0; i < length; i++)
            {
                position.Add(defaultPosition);
            }
        }

        private void ResetDirection()
        {
            this.direction = "right";
            this.newDirection = "right";
        }

        private void Respawn()
        {
            this.lives = 3;
            this.length = 10;
        }
    }
}
