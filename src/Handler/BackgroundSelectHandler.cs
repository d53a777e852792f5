/*
 * Event signature and argument type that carry a selected Background to subscribers; the argument
 * is fixed at construction and read-only.
 */
using OnlineRpg.BattleField;

namespace OnlineRpg.Handler
{
	public delegate void BackgroundSelectHandler(object sender, BackgroundSelectEventArgs e);

	public class BackgroundSelectEventArgs 
	{
		private Background background;

		public BackgroundSelectEventArgs(Background background)
		{
			this.background = background;
		}

		public Background Background
		{
			get
			{
				return background;
			}
		}
	}
}
