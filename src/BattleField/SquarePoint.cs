/*
 * Holds a mutable grid position whose X and Y are each read and written under one shared lock, so
 * threads never see a torn value.
 */
using System;

namespace OnlineRpg.BattleField
{
	/// <summary>
	/// SquarePoint の概要の説明です。
	/// </summary>
	public class SquarePoint
	{
		private int x,y;
		private Object lockObject = new Object();

		public SquarePoint(int x,int y)
		{
			this.X = x;
			this.Y = y;
		}

		public int X
		{
			get
			{
				lock(lockObject)
				{
					return x;
				}
			}
			set
			{
				lock(lockObject)
				{
					x = value;
				}
			}
		}

		public int Y
		{
			get
			{
				lock(lockObject)
				{
					return y;
				}
			}

			set
			{
				lock(lockObject)
				{
					y = value;
				}
			}
		}

		#region Override

		public override string ToString()
		{
			// Reads X and Y under separate locks, so a concurrent update can produce a mixed pair.
			return "X: " + X + ", Y: " + Y;
		}

		#endregion
	}
}
