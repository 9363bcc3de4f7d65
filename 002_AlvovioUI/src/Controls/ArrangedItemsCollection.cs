using System;
using System.Collections.ObjectModel;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A list of items kept in the order they were added.
	/// </summary>
	public class ArrangedItemsCollection<T> : Collection<T>
	{
	}
}
