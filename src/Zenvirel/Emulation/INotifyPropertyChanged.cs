namespace Zenvirel.Emulation
{
	/// <summary>
	/// Provides notification about changes in element property.
	/// 
	/// Equals to precisely the same INotifyPropertyChanged interface provided in .net 3.5,
	/// except for the name of the namespace.
	/// </summary>
	public interface INotifyPropertyChanged
	{
		/// <summary>
		/// The event that is fired when any child property changes its value
		/// </summary>
		event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	}
}
