using System;

namespace Zenvirel.Emulation
{
	/// <summary>
	/// Delegate to be used for the collection changed events.
	/// </summary>
	public delegate void NotifyCollectionChangedEventHandler(
		object sender, NotifyCollectionChangedEventArgs args);
}
