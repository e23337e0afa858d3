using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MathGame.Classes;
using Xunit;

namespace MathGame.Tests
{
    public class RaceTests
    {
        [Fact]
        public void SquaresJumpInsideOneBoxUntilTheyOverlapThenClockAndSquaresStop()
        {
            List<EventGame> events = new List<EventGame>();
            CMathBtn race = new CMathBtn();
            race.EventHandlerGame += (sender, e) => { lock (events) events.Add(e); };

            race.start();
            race.start(20, 200, 20, 200, 70);

            int seen = -1;
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                Thread.Sleep(1000);
                lock (events)
                {
                    if (events.Count == seen) break;
                    seen = events.Count;
                }
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "the race did not stop");
            }

            Assert.Contains(events, e => e.Eno == EN_Operation.Timer);
            List<EventGame> moves = events.Where(e => e.Eno != EN_Operation.Timer).ToList();
            Assert.All(moves, e => Assert.InRange(e.xLoc, 20, 219));
            Assert.All(moves, e => Assert.InRange(e.yLoc, 200, 399));
            EventGame car1 = moves[moves.Count - 2], car2 = moves[moves.Count - 1];
            Assert.Equal(EN_Operation.EtCar1, car1.Eno);
            Assert.Equal(EN_Operation.EtCar2, car2.Eno);
            Assert.True(Math.Abs(car1.xLoc - car2.xLoc) <= 70 && Math.Abs(car1.yLoc - car2.yLoc) <= 70);
        }
    }
}
