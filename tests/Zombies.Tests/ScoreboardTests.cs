/*
 * Runs Scoreboard in a fresh temporary working directory, because constructing it creates
 * scores.txt in the current directory; it adds two scores, saves, and checks that a second
 * Scoreboard loads them back.
 */
using System.IO;
using Xunit;

namespace Zombies.Tests
{
    public class ScoreboardTests
    {
        [Fact]
        public void AScoreTakesTheFirstPlaceItBeatsAndTheTableSurvivesSaving()
        {
            string before = Directory.GetCurrentDirectory();
            string folder = Directory.CreateTempSubdirectory().FullName;
            Directory.SetCurrentDirectory(folder);
            try
            {
                Scoreboard board = new Scoreboard();
                Assert.True(File.Exists("scores.txt"));

                board.updateScores("ZED", 4);
                board.updateScores("LOW", 2);
                board.saveScores();

                Scoreboard loaded = new Scoreboard();
                // ZED's 4 lands after BOB's equal 4 and LOW's 2 never enters, so a tie does not
                // take a place.
                Assert.Equal(new[] { 5, 4, 4, 3, 2 }, loaded.scores);
                Assert.Equal(new[] { "ACE", "BOB", "ZED", "CHUCK", "DAN" }, loaded.names);
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                Directory.Delete(folder, true);
            }
        }
    }
}
