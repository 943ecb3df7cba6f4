/*
 * Checks the static performance counter through its start, stop, restart and reset calls; the
 * counter is shared, so each test sets its own starting state first.
 */
using System;
using System.Threading;
using Rung.Common;
using Xunit;

namespace Rung.Tests
{
    public class PerformanceCounterTests
    {
        [Fact]
        public void TimesASleep()
        {
            PerformanceCounter.Start();
            Thread.Sleep(200);
            PerformanceCounter.Stop();

            TimeSpan elapsed = PerformanceCounter.Elapsed;
            // The upper bound leaves slack for a slow scheduler, and the text form must look like
            // 0.201 followed by the suffix character.
            Assert.InRange(elapsed.TotalMilliseconds, 200, 1200);
            Assert.Matches(@"^\d+\.\d{3}秒$", PerformanceCounter.ElapsedChineseTime);
        }

        [Fact]
        public void ReadingWhileRunningStopsAndResetClears()
        {
            PerformanceCounter.Restart();
            long first = PerformanceCounter.ElapsedTicks;
            Thread.Sleep(20);
            Assert.Equal(first, PerformanceCounter.ElapsedTicks);

            PerformanceCounter.Reset();
            Assert.Equal(0, PerformanceCounter.ElapsedTicks);
        }
    }
}
