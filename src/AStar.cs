/*
 * Finds a route across the shared tile grid and returns only its first step. Each entry point
 * refreshes the grid reference and starts empty lists, then findPath runs a best-first search that
 * writes G, H, F and parent onto the grid's own tiles, so those values stay on the shared tiles
 * after the call. The step is read back by following parents from the end cell toward the start.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System;

namespace Zombies
{
    class AStar
    {
        /// <summary>
        /// Indexed [row, column], i.e. [Y, X]; taken from Items.map at each search and mutated by
        /// it.
        /// </summary>
        Tiles[,] map;
        /// <summary>
        /// Tiles found but not yet expanded; each pass expands the one with the lowest F.
        /// </summary>
        List<Tiles> openList;
        /// <summary>
        /// Tiles already expanded; they are skipped whenever they turn up again as neighbours.
        /// </summary>
        List<Tiles> closedList;
        Point start, end, nextPos;

        public AStar()
        {
        }

        /// <summary>
        /// The casts truncate each coordinate toward zero, so (3.7, 2.2) becomes cell (3, 2); the
        /// result is kept in the start and end fields.
        /// </summary>
        public Point usedAStar(Vector2 startV, Vector2 endV)
        {
            //reference the new map
            map = Items.map;
            //new lists for the new search
            openList = new List<Tiles>();
            closedList = new List<Tiles>();
            start.X = (int)startV.X;
            start.Y = (int)startV.Y;
            end.X = (int)endV.X;
            end.Y = (int)endV.Y;
            nextPos = findPath(start, end);
            
            return nextPos;
        }

        /// <summary>
        /// Same as the Vector2 overload, but the parameters hide the start and end fields, which
        /// stay unchanged.
        /// </summary>
        public Point usedAStar(Point start, Point end)
        {
            //reference the new map
            map = Items.map;
            //new lists for the new search
            openList = new List<Tiles>();
            closedList = new List<Tiles>();
            nextPos = findPath(start, end);
            
            return nextPos;
        }

        /// <summary>
        /// Both points must lie inside the grid, since they index it with no bounds check. Returns
        /// (-1, -1) when the start is not walkable or no route exists, and the start itself when
        /// start equals end.
        /// </summary>
        public Point findPath(Point start, Point end)
        {
            if (!map[start.Y, start.X].walkable)
                return new Point(-1, -1);
            
            map[start.Y, start.X].G = 0;
            int iDist = end.Y - start.Y;
            int jDist = end.X - start.X;
            // Squaring and then taking the square root gives the absolute difference.
            iDist = (int)Math.Sqrt(Math.Pow(iDist, 2));
            jDist = (int)Math.Sqrt(Math.Pow(jDist, 2));
            // H is the Manhattan distance times 10; for start (2,3) and end (5,7) it is (4 + 3) *
            // 10 = 70.
            map[start.Y, start.X].H = (iDist + jDist) * 10;
            map[start.Y, start.X].F = map[start.Y, start.X].H;
            openList.Add(map[start.Y, start.X]);
            bool targetFound = false;
            bool noPathExist = false;

            do
            {
                //ricerca del tile nell'openList con miglior F
                int maxF = openList[0].F;
                // The strict < below keeps the earliest tile when several share the lowest F.
                int iMaxF = 0;
                for (int i = 0; i < openList.Count; i++)
                {
                    if (openList[i].F < maxF)
                    {
                        maxF = openList[i].F;
                        iMaxF = i;
                    }
                }
                // The chosen tile moves to the closed list before its neighbours are examined, so
                // none of them can add it back.
                Point currentTile = openList[iMaxF].pos;
                closedList.Add(openList[iMaxF]);
                openList.RemoveAt(iMaxF);
                //tiles surrounding the target tile
                for (int i = currentTile.Y - 1; i <= currentTile.Y + 1; i++)
                    for (int j = currentTile.X - 1; j <= currentTile.X + 1; j++)
                    {
                        //se è il tile stesso parte del for loop che lo comprende
                        if (i == currentTile.Y && j == currentTile.X)
                        {
                            continue;
                        }
                        //se non più walkable nierente e va a parare su quello
                        if (i < 0 || j < 0 ||
                            i >= map.GetLength(0) || j >= map.GetLength(1) || //if out of range
                            !map[i, j].walkable ||
                            closedList.Contains(map[i, j])) //not throught that in already consiedered
                        {
                            continue;
                        }
                        //check for diagonal movement
                        if (i != currentTile.Y && j != currentTile.X)
                        {
                            // A diagonal step is allowed only when both straight cells beside it
                            // are walkable, so a path cannot cut a blocked corner.
                            if (!map[i, currentTile.X].walkable ||
                                !map[currentTile.Y, j].walkable)
                            {
                                continue;
                            }
                        }
                        //tiles not yet in openList
                        if (!openList.Contains(map[i, j]))
                        {
                            // A newly found tile takes the current tile as parent; a step costs 14
                            // diagonally and 10 straight, about ten times the lengths 1.41 and 1.
                            map[i, j].parent = map[currentTile.Y, currentTile.X];
                            //if its a diagonal distance, G at dig path
                            if (i != currentTile.Y && j != currentTile.X)
                                map[i, j].G = map[currentTile.Y, currentTile.X].G + 14;
                            else
                                map[i, j].G = map[currentTile.Y, currentTile.X].G + 10;
                            //calcul H, F and add in th open list array
                            iDist = end.Y - map[i, j].pos.Y;
                            jDist = end.X - map[i, j].pos.X;
                            iDist = (int)Math.Sqrt(Math.Pow(iDist, 2));
                            jDist = (int)Math.Sqrt(Math.Pow(jDist, 2));
                            map[i, j].H = (iDist + jDist) * 10;
                            // F = G + H ranks the open list; a diagonal neighbour of the start
                            // with H 60 gets F = 14 + 60 = 74.
                            map[i, j].F = map[i, j].G + map[i, j].H;
                            openList.Add(map[i, j]);
                        }
                        else
                        {
                            // For a tile already open, the route through the current tile replaces
                            // the stored one only when strictly cheaper; H stays because it
                            // depends only on position.
                            int checkingG;
                            if (i != currentTile.Y && j != currentTile.X)
                            {
                                checkingG = map[currentTile.Y, currentTile.X].G + 14;
                            }
                            else
                            {
                                checkingG = map[currentTile.Y, currentTile.X].G + 10;
                            }
                            if (checkingG < map[i, j].G)
                            {
                                map[i, j].G = checkingG;
                                map[i, j].F = map[i, j].G + map[i, j].H;
                                map[i, j].parent = map[currentTile.Y, currentTile.X];
                            }
                        }
                    }
                // The search stops once the end tile is expanded; an unwalkable end is never
                // added, so the open list empties and the result is (-1, -1).
                if (closedList.Contains(map[end.Y, end.X]))
                {
                    targetFound = true;
                }
                else if (openList.Count == 0)
                {
                    noPathExist = true;
                }
            } while (!targetFound && !noPathExist);

            if (noPathExist)
                return new Point(-1, -1);

            //the search algorithm is done up to here 
            //now we get the end tile, and do a linear research of his parents one
            Tiles next = map[end.Y, end.X];
            // When start equals end, the start is closed on the first pass and returned as it is.
            if (next == map[start.Y, start.X])
                return new Point(next.pos.X, next.pos.Y);
            // Walks back from the end to the tile whose parent is the start, which is the first
            // step to take.
            while (next.parent != map[start.Y, start.X])
            {
            	next = next.parent;	
            }
            return new Point(next.pos.X, next.pos.Y);
        }
    }
}
