/*
 * Checks RoundTimer's normalization, its stepping and its subtraction, which together show ten
 * rounds per minute and sixty minutes per hour.
 */
using NUnit.Framework;
using OnlineTRPG.Timer;

namespace OnlineRpg.Test
{
	/// <summary>
	/// RoundTimerTest の概要の説明です。
	/// </summary>
	[TestFixture]
	public class RoundTimerTest
	{
        [Test]
        public void Test()
        {
			RoundTimer timer = new RoundTimer();

            Assertion.Assert(timer.Hour == 0);
			Assertion.Assert(timer.Minute == 0);
			Assertion.Assert(timer.Round == 0);

			// 37 rounds become 3 minutes and 7 rounds; 75+3 = 78 minutes become 1 hour and 18
			// minutes, giving 21:18 round 7.
			timer.SetTimer(20,75,37);
			Assertion.Assert("SetTimer Round " + timer.Round,timer.Round==7);
			Assertion.Assert("SetTimer Minute " + timer.Minute,timer.Minute==18);
			Assertion.Assert("SetTimer Hour " + timer.Hour,timer.Hour==21);

			// Three steps take round 7 to 10, which wraps to round 0 and carries a minute, giving
			// 21:19.
			timer.NextRound();
			timer.NextRound();
			timer.NextRound();

			Assertion.Assert("NextRound Round" + timer.Round,timer.Round==0);
			Assertion.Assert("NextRound Minute" + timer.Minute,timer.Minute==19);
			Assertion.Assert("NextRound Hour" + timer.Hour,timer.Hour==21);

			RoundTimer timer2 = new RoundTimer();
			timer2.SetTimer(19,30,8);
			// 21:19:0 minus 19:30:8 borrows twice: rounds 10-8 = 2, minutes 18+60-30 = 48, hours
			// 20-19 = 1.
			RoundTimer resultTimer = timer - timer2;

			Assertion.Assert("Subtraction Round" + resultTimer.Round,resultTimer.Round==2);
			Assertion.Assert("Subtraction Minute" + resultTimer.Minute,resultTimer.Minute==48);
			Assertion.Assert("Subtraction Hour" + resultTimer.Hour,resultTimer.Hour==1);
        }
    }
}
