/*
 * Places the food on a random cell of the 46 by 30 grid: Random.Next excludes its bound, so X
 * falls in 0–45 and Y in 0–29. The form reads the public position to draw the food and to test
 * whether a snake head reached it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SnakeKI
{
    internal class Food
    {
        public Point position;

        private Random random = new Random();

        public Food()
        {
            Generate();
        }

        public void Generate()
        {
            position.X = random.Next(46);
            position.Y = random.Next(30);
        }

        /// <summary>
        /// Rerolls until the cell lies on no segment of either list, so a new spot never lands on a
        /// snake; with every cell occupied the loop would not end.
        /// </summary>
        public void Generate(List<Point> player, List<Point> ai)
        {
            bool onSnake = true;
            while (onSnake)
            {
                onSnake = false;
                position.X = random.Next(46);
                position.Y = random.Next(30);
                for(int i = 0; i < player.Count; i++)
                {
                    if(position == player[i])
                    {
                        onSnake = true;
                    }
                }
                for(int i = 0; i < ai.Count; i++)
                {
                    if (position == ai[i])
                    {
                        onSnake = true;
                    }
                }
            }
        }
    }
}
