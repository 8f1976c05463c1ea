using System;

namespace Zenvirel.Emulation
{
	/// <summary>
	/// Action that is taken upon collection change.
	/// 
	/// Equals to precisely the same NotifyCollectionChangedAction enum provided in .net 3.5,
	/// except for the name of the namespace.
	/// </summary>
	public enum NotifyCollectionChangedAction
	{
		/// <summary> Add event</summary>
		Add,

		/// <summary> Remove Event</summary>
		Remove,

		/// <summary> Replace event</summary>
		Replace,

		/// <summary> Move event</summary>
		Move,

		/// <summary> Reset event</summary>
		Reset,
	}
}
