using System;

namespace OnlineRpg.Dice
{
	/// <summary>
	/// ダイスを振る
	/// </summary>
	public class DiceRoler
	{
		/// <summary>
		/// One generator for every roller, so rollers made in the same instant still differ.
		/// </summary>
		private static Random random = new Random();

		private int[] rolls = new int[0];

		public DiceRoler()
		{
		}

		/// <summary>
		/// numberOfDice 個の typeOfDice 面ダイスを振り、修正値を足した合計を返す
		/// </summary>
		public int Role(int numberOfDice, int typeOfDice, int modifier)
		{
			rolls = new int[Math.Max(numberOfDice, 0)];
			int total = modifier;
			lock(random)
			{
				for(int i = 0; i < rolls.Length; i++)
				{
					rolls[i] = random.Next(1, typeOfDice + 1);
					total += rolls[i];
				}
			}
			return total;
		}

		/// <summary>
		/// ダイスを振り、振ったダイス、各出目、合計を一行で返す
		/// </summary>
		public string RoleString(int numberOfDice, int typeOfDice, int modifier)
		{
			int total = Role(numberOfDice, typeOfDice, modifier);
			string[] faces = Array.ConvertAll(rolls, delegate(int roll) { return roll.ToString(); });

			return String.Format("{0}d{1}{2:+0;-0} ({3}) = {4}",
				numberOfDice, typeOfDice, modifier, String.Join(", ", faces), total);
		}
	}
}
