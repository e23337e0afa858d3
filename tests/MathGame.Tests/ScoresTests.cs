/*
 * Tests the static high-score table kept in highscores.dat. The constructor deletes the files and
 * reloads, so every test starts from an empty table, and tests reload again before asserting so
 * that only what was written survives.
 */
using Xunit;

namespace MathGame.Tests
{
    public class ScoresTests
    {
        public ScoresTests()
        {
            TestGame.ClearFiles();
            Scores.LoadHighScores();
        }

        static tScore Score(string name, int value)
        {
            return new tScore { Name = name, Value = value };
        }

        static void FillTable()
        {
            // Fills all ten slots with P100 down to P10, so the lowest stored score is 10.
            for (int value = 100; value >= 10; value -= 10) Scores.AddScore(Score("P" + value, value));
        }

        [Fact]
        public void EnteredScoresAreListedInOrderAfterARestart()
        {
            Scores.AddScore(Score("Ann", 30));
            Scores.AddScore(Score("Bob", 20));
            // Bob and Cy Two tie at 20 and must keep their entry order; slot 3 stays unfilled and
            // reads back with a null Name.
            Scores.AddScore(Score("Cy Two", 20));

            Scores.LoadHighScores();

            Assert.Equal("Ann - 30", Scores.GetScore(0).ToString());
            Assert.Equal("Bob - 20", Scores.GetScore(1).ToString());
            Assert.Equal("Cy Two - 20", Scores.GetScore(2).ToString());
            Assert.Null(Scores.GetScore(3).Name);
        }

        [Fact]
        public void AScoreAboveAStoredOneIsStillThereAfterARestart()
        {
            Scores.AddScore(Score("Ann", 0));
            Scores.AddScore(Score("Bob", 10));

            Scores.LoadHighScores();

            Assert.Equal("Bob - 10", Scores.GetScore(0).ToString());
            Assert.Equal("Ann - 0", Scores.GetScore(1).ToString());
        }

        [Fact]
        public void NamesWithAHyphenAreReadBackWhole()
        {
            // Names containing or starting with '-', the character ToString puts between name and
            // score, must come back whole.
            Scores.AddScore(Score("Jean-Luc", 40));
            Scores.AddScore(Score("-Ann", 30));

            Scores.LoadHighScores();

            Assert.Equal("Jean-Luc - 40", Scores.GetScore(0).ToString());
            Assert.Equal("-Ann - 30", Scores.GetScore(1).ToString());
        }

        [Fact]
        public void AnyScoreCountsUntilTenAreStoredThenOnlyABetterOne()
        {
            Assert.True(Scores.IsHighscore(Score("", 0)));

            FillTable();

            // Once the table is full a score must beat the lowest: 10 ties and is refused, 11
            // qualifies.
            Assert.False(Scores.IsHighscore(Score("", 10)));
            Assert.True(Scores.IsHighscore(Score("", 11)));
        }

        [Fact]
        public void ABetterScoreTakesItsPlaceAndTheLowestDropsOut()
        {
            FillTable();

            // New ties P50 and lands after it at index 6, pushing P10 out so P20 is last at index
            // 9; Low at 5 is below every entry and is not kept.
            Scores.AddScore(Score("New", 50));
            Scores.AddScore(Score("Low", 5));
            Scores.LoadHighScores();

            Assert.Equal("P60 - 60", Scores.GetScore(4).ToString());
            Assert.Equal("P50 - 50", Scores.GetScore(5).ToString());
            Assert.Equal("New - 50", Scores.GetScore(6).ToString());
            Assert.Equal("P20 - 20", Scores.GetScore(9).ToString());
            Assert.Null(Scores.GetScore(10).Name);
        }
    }
}
