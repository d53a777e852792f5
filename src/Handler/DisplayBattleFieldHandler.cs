/*
 * Declares the event signature that passes DisplayBattleFieldEventArgs to handlers.
 */
using OnlineRpg.BattleField;

namespace OnlineRpg.Handler
{
	public delegate void DisplayBattleFieldHandler(object sender, DisplayBattleFieldEventArgs e);
}
