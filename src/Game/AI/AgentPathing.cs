/*
 * Finds an agent's way to its target over the level grid's free cells, by A* search with
 * diagonal steps that cut no occupied corner. Cell (x, y) of the grid covers world X x..x+1 and
 * Z -y..-(y+1); each path node is the centre of a cell, at the height the agent walks at, and the
 * last is the target itself. When the target shares the agent's cell, either stands in an
 * occupied cell, or no way is found within the search budget, the path is the straight step to
 * the target, so it is never empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Zombies.Game.AI
{
    class AgentPathing
    {
        /// <summary>
        /// Cells expanded before the search gives up on a path.
        /// </summary>
        private const int SEARCH_LIMIT = 5000;
        private const float DIAGONAL_COST = 1.41421356f;

        private static readonly Point[] steps =
        {
            new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1),
            new Point(1, 1), new Point(1, -1), new Point(-1, 1), new Point(-1, -1)
        };

        private GameManager game;

        public AgentPathing(GameManager game)
        {
            this.game = game;
        }

        /// <summary>
        /// Returns the nodes from the one after from's cell to target; the first is the next step.
        /// </summary>
        public List<PathNode> CalculatePath(Vector3 target, Vector3 from)
        {
            LevelGrid grid = game.LevelGrid;
            Point start = new Point((int)from.X, (int)-from.Z);
            Point goal = new Point((int)target.X, (int)-target.Z);
            Vector3 end = new Vector3(target.X, from.Y, target.Z);

            List<PathNode> path = new List<PathNode>();
            if (start == goal || grid.IsOccupied(start.X, start.Y) || grid.IsOccupied(goal.X, goal.Y))
            {
                path.Add(new PathNode(end));
                return path;
            }

            PriorityQueue<Point, float> open = new PriorityQueue<Point, float>();
            Dictionary<Point, float> cost = new Dictionary<Point, float>();
            Dictionary<Point, Point> cameFrom = new Dictionary<Point, Point>();
            HashSet<Point> closed = new HashSet<Point>();
            cost[start] = 0;
            open.Enqueue(start, Heuristic(start, goal));

            while (open.Count > 0 && closed.Count < SEARCH_LIMIT)
            {
                Point cell = open.Dequeue();
                if (cell == goal)
                {
                    for (Point step = goal; step != start; step = cameFrom[step])
                        path.Add(new PathNode(new Vector3(step.X + .5f, from.Y, -(step.Y + .5f))));
                    path.Reverse();
                    path[path.Count - 1] = new PathNode(end);
                    return path;
                }
                if (!closed.Add(cell))
                    continue;

                foreach (Point step in steps)
                {
                    Point next = new Point(cell.X + step.X, cell.Y + step.Y);
                    if (grid.IsOccupied(next.X, next.Y) || closed.Contains(next))
                        continue;
                    // A diagonal step needs both cells beside it free.
                    if (step.X != 0 && step.Y != 0 &&
                        (grid.IsOccupied(cell.X + step.X, cell.Y) || grid.IsOccupied(cell.X, cell.Y + step.Y)))
                        continue;

                    float nextCost = cost[cell] + (step.X != 0 && step.Y != 0 ? DIAGONAL_COST : 1);
                    float known;
                    if (cost.TryGetValue(next, out known) && known <= nextCost)
                        continue;
                    cost[next] = nextCost;
                    cameFrom[next] = cell;
                    open.Enqueue(next, nextCost + Heuristic(next, goal));
                }
            }

            path.Add(new PathNode(end));
            return path;
        }

        /// <summary>
        /// The cost of the shortest way between two cells with nothing in it.
        /// </summary>
        private static float Heuristic(Point a, Point b)
        {
            int dx = Math.Abs(a.X - b.X);
            int dy = Math.Abs(a.Y - b.Y);
            return Math.Max(dx, dy) + (DIAGONAL_COST - 1) * Math.Min(dx, dy);
        }
    }
}
