/*
 * Times code with one shared stopwatch backed by the Win32 high-resolution counter. Start records
 * the counter in lStart and Stop records it in lEnd. Reading ElapsedTicks stops a running timer
 * first, and Elapsed and ElapsedChineseTime build on it. Because all state is static, every caller
 * in the process shares one timing window, so nested or concurrent timings overwrite each other.
 */
using System;
using System.Runtime.InteropServices;

namespace Rung.Common
{
    /// <summary>
    /// 性能计数器。
    /// </summary>
    public static class PerformanceCounter
    {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);
        private static long lStart = 0;
        private static long lEnd = 0;
        private static long ticks;
        private static bool IsRunning;

        static PerformanceCounter()
        {
            IsRunning = false;
        }

        /// <summary>
        /// 获取当前运行时间。
        /// </summary>
        public static TimeSpan Elapsed
        {
            get
            {
                long elapsed = ElapsedTicks;
                long frequency;
                // If the frequency cannot be read, the raw counter difference is returned as if it
                // were already in TimeSpan ticks of 100 ns.
                if (!QueryPerformanceFrequency(out frequency) || frequency <= 0) return TimeSpan.FromTicks(elapsed);
                // Scales counter units to 100 ns ticks; for example, 3,000,000 counts at a
                // frequency of 3,000,000 per second gives 3,000,000 × (10,000,000 / 3,000,000) =
                // 10,000,000 ticks, which is one second.
                return TimeSpan.FromTicks((long)(elapsed * ((double)TimeSpan.TicksPerSecond / frequency)));
            }
        }

        /// <summary>
        /// 获取时间差值，以计时器的刻度表示。
        /// </summary>
        public static long ElapsedTicks
        {
            get
            {
                // Reading the value ends the run, so later reads return the same difference until
                // Start is called again; after Reset both fields are 0 and the result is 0.
                if (IsRunning) Stop();
                return lEnd - lStart;
            }
        }

        /// <summary>
        /// 获取中文格式的耗时字符串。
        /// </summary>
        public static string ElapsedChineseTime
        {
            get
            {
                TimeSpan span = Elapsed;
                // Builds the string from the smallest unit up, adding larger units only when they
                // are non-zero; for example, 65.25 s becomes "5.250秒" and then "1分5.250秒".
                string str = string.Format("{0}.{1:000}秒", span.Seconds, span.Milliseconds);

                if (span.Minutes > 0) str = string.Format("{0}分{1}", span.Minutes, str);

                if (span.Hours > 0) str = string.Format("{0}时{1}", span.Hours, str);

                if (span.Days > 0) str = string.Format("{0}天{1}", span.Days, str);

                return str;
            }
        }

        /// <summary>
        /// 开始计时。
        /// </summary>
        public static void Start()
        {
            QueryPerformanceCounter(out lStart);
            IsRunning = true;
        }

        /// <summary>
        /// 先重置再开始计时。
        /// </summary>
        public static void Restart()
        {
            // Reset comes first, so the fields from the previous run are cleared before the new
            // start value is taken.
            Reset();
            Start();
        }

        /// <summary>
        /// 停止计时。
        /// </summary>
        public static void Stop()
        {
            QueryPerformanceCounter(out lEnd);
            ticks = lEnd - lStart;
            IsRunning = false;
        }

        /// <summary>
        /// 重置计时器。
        /// </summary>
        public static void Reset()
        {
            lStart = 0;
            lEnd = 0;
            ticks = 0;
            IsRunning = false;
        }

    }
}
