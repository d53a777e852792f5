namespace OnlineTRPG.Timer
{
	/// <summary>
	/// 時、分、ラウンドで数えるタイマー。10 ラウンドで 1 分、60 分で 1 時間
	/// </summary>
	public class RoundTimer
	{
		private const int RoundsPerMinute = 10;
		private const int MinutesPerHour = 60;

		private int hour;
		private int minute;
		private int round;

		public RoundTimer()
		{
		}

		public int Hour
		{
			get
			{
				return hour;
			}
		}

		public int Minute
		{
			get
			{
				return minute;
			}
		}

		public int Round
		{
			get
			{
				return round;
			}
		}

		/// <summary>
		/// Rounds beyond a minute carry into the minute, and minutes beyond an hour into the hour.
		/// </summary>
		public void SetTimer(int hour, int minute, int round)
		{
			minute += round / RoundsPerMinute;
			this.round = round % RoundsPerMinute;
			this.hour = hour + minute / MinutesPerHour;
			this.minute = minute % MinutesPerHour;
		}

		public void NextRound()
		{
			SetTimer(hour, minute, round + 1);
		}

		private int TotalRounds
		{
			get
			{
				return (hour * MinutesPerHour + minute) * RoundsPerMinute + round;
			}
		}

		/// <summary>
		/// 二つのタイマーの間の時間
		/// </summary>
		public static RoundTimer operator -(RoundTimer left, RoundTimer right)
		{
			RoundTimer result = new RoundTimer();
			result.SetTimer(0, 0, left.TotalRounds - right.TotalRounds);
			return result;
		}
	}
}
