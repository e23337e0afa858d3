/*
 * Tests the square race in CMathBtn by collecting every EventGame it raises into a list, locked
 * because the handler and the waiting loop share it, and waiting until the stream goes quiet
 * before asserting.
 */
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
            WaitUntilNoMoreEvents(events);

            Assert.Contains(events, e => e.Eno == EN_Operation.Timer);
            List<EventGame> moves = events.Where(e => e.Eno != EN_Operation.Timer).ToList();
            // Every move must stay within x 20 to 219 and y 200 to 399, while Timer events appear
            // alongside them.
            Assert.All(moves, e => Assert.InRange(e.xLoc, 20, 219));
            Assert.All(moves, e => Assert.InRange(e.yLoc, 200, 399));
            // The race ends on the last two moves, car 1 then car 2, lying within 70 of each other
            // on both axes, the value passed last to start.
            EventGame car1 = moves[moves.Count - 2], car2 = moves[moves.Count - 1];
            Assert.Equal(EN_Operation.EtCar1, car1.Eno);
            Assert.Equal(EN_Operation.EtCar2, car2.Eno);
            Assert.True(Math.Abs(car1.xLoc - car2.xLoc) <= 70 && Math.Abs(car1.yLoc - car2.yLoc) <= 70);
        }

        [Fact]
        public void TheClockStopsOnDisposeAndOnOverlapAfterStartWasPressedTwice()
        {
            List<EventGame> disposed = new List<EventGame>(), startedTwice = new List<EventGame>();
            CMathBtn first = new CMathBtn(), second = new CMathBtn();
            first.EventHandlerGame += (sender, e) => { lock (disposed) disposed.Add(e); };
            second.EventHandlerGame += (sender, e) => { lock (startedTwice) startedTwice.Add(e); };

            first.start();
            second.start();
            second.start();
            second.start(20, 200, 20, 200, 70);
            // The test passes only if both streams fall silent within the time limit: the first
            // after dispose, the second after its overlap although start was pressed twice.
            Thread.Sleep(300);
            first.dispose();
            WaitUntilNoMoreEvents(disposed);
            WaitUntilNoMoreEvents(startedTwice);
        }

        private static void WaitUntilNoMoreEvents(List<EventGame> events)
        {
            // Polls once a second and returns once the count stays the same over one interval;
            // seen starts at -1, so this takes at least two seconds, and events still arriving
            // after 60 seconds fail the test.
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
        }
    }
}
