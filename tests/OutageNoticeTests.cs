/*
 * Tests feed failure times, as minutes after a fixed UTC start, to an OutageNotice and check which
 * Failed and Succeeded calls return true.
 */
using System;
using System.Linq;
using Xunit;

namespace FileRouteClient.Tests
{
    public class OutageNoticeTests
    {
        static readonly DateTime Start = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);

        static bool[] Fail(OutageNotice notice, params double[] minutes)
        {
            return minutes.Select(m => notice.Failed(Start.AddMinutes(m))).ToArray();
        }

        static double[] EveryTwoMinutes(int from, int to)
        {
            // For 0 and 72 this gives (72-0)/2+1 = 37 times: 0, 2, …, 72.
            return Enumerable.Range(0, (to - from) / 2 + 1).Select(i => from + 2.0 * i).ToArray();
        }

        [Fact]
        public void FailedGivesOneNoticeAfterTenUnbrokenMinutes()
        {
            double[] minutes = EveryTwoMinutes(0, 72);
            bool[] answers = Fail(new OutageNotice(), minutes);
            // Only minute 10 answers true, so a single notice marks ten unbroken minutes.
            Assert.Equal(new[] { 10.0 }, minutes.Where((m, i) => answers[i]));
        }

        [Fact]
        public void SucceededResetsTheOutageAndGivesOneRecoveryAfterANotice()
        {
            var notice = new OutageNotice();
            Fail(notice, 0, 3, 6, 9);
            Assert.False(notice.Succeeded());
            // The success after minute 9 reset the run, so the notice comes at 20, ten minutes
            // after 10.
            Assert.Equal(new[] { false, false, false, false, true }, Fail(notice, 10, 13, 16, 19, 20));
            Assert.True(notice.Succeeded());
            Assert.False(notice.Succeeded());
        }

        [Fact]
        public void LongGapOrEarlierTimeStartsTheClockAgain()
        {
            // The 3.1-minute gap from 6 to 9.1 and the step back from 9 to 8 each restart the
            // clock.
            Assert.DoesNotContain(true, Fail(new OutageNotice(), 0, 3, 6, 9.1, 10));
            Assert.DoesNotContain(true, Fail(new OutageNotice(), 0, 3, 6, 9, 8, 10));
        }

        [Fact]
        public void AfterRecoveryNoNewNoticeWithinAnHourOfTheLast()
        {
            var notice = new OutageNotice();
            Fail(notice, 0, 3, 6, 9, 10);
            notice.Succeeded();
            Assert.DoesNotContain(true, Fail(notice, EveryTwoMinutes(12, 68)));
            // Failures from 12 on stay quiet until 70, an hour after the notice at 10.
            Assert.True(notice.Failed(Start.AddMinutes(70)));
        }
    }
}
