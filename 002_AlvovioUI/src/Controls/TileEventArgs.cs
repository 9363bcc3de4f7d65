/*
 * Carries the tile an event concerns, fixed at construction.
 */
namespace Alvovio.UI.Controls
{
	public class TileEventArgs
	{
		public readonly Tile Tile;
		/// <summary>
		/// Internal, so only this assembly can create these.
		/// </summary>
		internal TileEventArgs(Tile t)
		{
			Tile = t;
		}
	}
}
