/*
 * Checks that DiceRoler.Role stays in range: for arguments (n, f, m) each result must lie between
 * n+m and n*f+m, so Role(2, d20, 5) must give 7 to 45. Results are printed, and only the bounds
 * are checked, not the distribution.
 */
using System;
using NUnit.Framework;
using OnlineRpg.Dice;

namespace OnlineRpg.Test
{
	/// <summary>
	/// DiceTest の概要の説明です。
	/// </summary>
    [TestFixture]
	public class DiceRolerTest
	{
        [Test]
        public void Test()
        {
            DiceRoler diceRoler = new DiceRoler();
            int result = diceRoler.Role(2,Dice.Dice.d20,5);

            Console.WriteLine(result);
            Assertion.Assert(result >= (2+5) && result <= (2*20+5));

            result = diceRoler.Role(1,Dice.Dice.d6,1);

            Console.WriteLine(result);
            Assertion.Assert(result >= (1+1) && result <= (1*6+1));

            result = diceRoler.Role(3,Dice.Dice.d8,0);

            Console.WriteLine(result);
            Assertion.Assert(result >= (3+0) && result <= (3*8+0));

            result = diceRoler.Role(1,Dice.Dice.d20,0);

            Console.WriteLine(result);
            Assertion.Assert(result >= (1+0) && result <= (1*20+0));
        }
    }
}
