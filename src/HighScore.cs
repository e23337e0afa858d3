using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using System.IO;

namespace MathGame
{
    //score structure
    struct tScore
    {
        public int Value;
        public string Name;

        override public string ToString()
        {
            // "Name - Value" is the file format that LoadHighScores parses back, so the two must
            // change together.
            return Name + " - " + Value.ToString();
        }
    }

    //static class scores
    static class Scores
    {
        const string scoreFile = "highscores.dat";

        //list of scores
        static List<tScore> scores;

        //return true if score is high
        public static bool IsHighscore(tScore sc)
        {
            // Fewer than ten entries always count as a high score, even zero.
            if (scores.Count < 10)
                return true;

            foreach(tScore s in scores)
            {
                if(sc.Value > s.Value)
                    return true;
            }
            return false;
        }

        //add score
        public static void AddScore(tScore sc)
        {
            bool added = false;
            for(int i = 0; i < scores.Count; ++i)
            {
                if(sc.Value > scores[i].Value)
                {
                    // Inserted before the first lower score, so the list stays sorted in
                    // descending order; ties go after existing equal scores.
                    scores.Insert(i,sc);
                    added = true;
                    break;
                }
            }

            //later score, new room for it
            if(!added && scores.Count < 10)
            {
                scores.Add(sc);
                added = true;
            }
            //sort earlier, some cutting
            else if(added && scores.Count > 10)
            {
                // Removing at i and stepping back keeps removing index 10 until only ten remain.
                for (int i = 10; i < scores.Count; ++i)
                {
                    scores.RemoveAt(i);
                    --i;
                }
            }
            if (added) SaveHighScores();
        }

        //get score on position
        public static tScore GetScore(int pos)
        {
            // Past the end gives an empty score (null name, zero value) so a table can always draw
            // ten rows.
            if (pos < scores.Count)
                return scores[pos];
            else
                return new tScore();
        }

        //load highscores from file
        public static void LoadHighScores()
        {
            //initialize
            scores = new List<tScore>();

            if (File.Exists(scoreFile))
            {
                String[] allLines = File.ReadAllLines(scoreFile);

                //iterate over all lines in file
                tScore tmp;
                foreach (String line in allLines)
                {
                    int i = line.LastIndexOf(" - ") + 1;
                    for(; i < line.Length; ++i)
                    {
                        // Splits at the '-' of the last " - ", so a name may contain '-' too. The
                        // " - " separator is trimmed by the -1 and +2 offsets.
                        if(line[i] == '-')
                        {
                            tmp.Name = line.Substring(0, i - 1);
                            if (int.TryParse(line.Substring(i+2), out tmp.Value))
                            {
                                scores.Add(tmp);
                            }
                            break;
                        }
                    }
                }
            }
        }

        //save highscores to file
        public static void SaveHighScores()
        {
            using (StreamWriter fileWr = File.CreateText(scoreFile))
            {
                foreach (tScore tmp in scores)
                {
                    fileWr.WriteLine(tmp.ToString());
                }
            }
        }
    }
}
