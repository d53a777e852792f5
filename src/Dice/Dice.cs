/*
 * Names the face counts of standard polyhedral dice; the private constructor keeps the class from
 * being instantiated.
 */
namespace OnlineRpg.Dice
{
	/// <summary>
	/// Dice の概要の説明です。
	/// </summary>
	public class Dice
	{
		private Dice()
		{
		}

		public static readonly int d4 = 4;
		public static readonly int d6 = 6;
		public static readonly int d8 = 8;
		public static readonly int d10 = 10;
		public static readonly int d12 = 12;
		public static readonly int d20 = 20;
		public static readonly int d100 = 100;
	}
}
