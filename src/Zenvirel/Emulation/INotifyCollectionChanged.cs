namespace Zenvirel.Emulation
{
	/// <summary>
	/// Provides notification about changes in elements collection.
	/// 
	/// Equals to precisely the same INotifyCollectionChanged interface provided in .net 3.5,
	/// except for the name of the namespace.
	/// </summary>
	public interface INotifyCollectionChanged
	{
		///	<summary>
		///		Notifies subscribers of any changes to the
		///		Collection contents
		///	</summary>
		event NotifyCollectionChangedEventHandler CollectionChanged;
	}
}
