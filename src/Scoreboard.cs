/*
 * Keeps a five-place high-score table in descending order, seeded with defaults. It is saved to
 * scores.txt in the working directory as a name line, a score line and a blank line for each
 * entry.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace Zombies
{
    class Scoreboard
    {
        public int[] scores = new int[5]{5,4,3,2,1};
        public string[] names = new string[5] { "ACE", "BOB", "CHUCK", "DAN", "ENSTRING"};
        public Scoreboard()
        {
            // Writing the defaults first ensures loadScores finds a file.
            if (!File.Exists("scores.txt"))
            {
                saveScores();
            }

            loadScores();
        }

        /// <summary>
        /// The entry takes the first slot it strictly beats, and the displaced entry is inserted
        /// again recursively, so the fifth entry drops off. Inserting 4 into 5,4,3,2,1 yields
        /// 5,4,4,3,2, with the new 4 below the old one because ties don't displace.
        /// </summary>
        public void updateScores(string nString,int score)
        {
            int s = score;
            string n = nString;
            for (int a = 0; a < 5;a++)
            {
                if (score > this.scores[a])
                {
                    int oldScore = this.scores[a];
                    string oldName = this.names[a];
                    this.scores[a] = s;
                    s = oldScore;
                    this.names[a] = n;
                    n = oldName;
                    updateScores(n, s);
                    return;
                }
            }
        }

        public void saveScores()
        {
            TextWriter file = new StreamWriter("scores.txt");
            for (int i = 0; i < 5; i++)
            {
                file.WriteLine(this.names[i]);
                file.WriteLine(this.scores[i]);
                file.WriteLine("");
            }
            file.Close();
        }
        public void loadScores()
        {
            TextReader file = new StreamReader("scores.txt");
            for (int i = 0; i < 5; i++)
            {
                this.names[i] = file.ReadLine();
                char[] score = file.ReadLine().ToCharArray();
                int s = 0;
                for (int a = score.Length - 1; a >= 0 ; a--)
                {
                    // Builds the number one character at a time from the right as decimal digits,
                    // so "42" gives 2·1 plus 4·10.
                    s += (score[a]-48) * (int)Math.Pow(10, score.Length - (a + 1)); 
                }
                this.scores[i] = s;
                file.ReadLine();
            }
            file.Close();
        }
    }
}
