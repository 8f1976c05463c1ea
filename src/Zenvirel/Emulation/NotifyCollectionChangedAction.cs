namespace Zenvirel.Emulation {

	/// <summary>
	/// Describes the action that caused a CollectionChanged event.
	/// </summary>
	public enum NotifyCollectionChangedAction {

		/// <summary>
		/// An item was added to the collection.
		/// </summary>
		Added = 0,

		/// <summary>
		/// An item was removed from the collection.
		/// </summary>
		Removed = 1,

		/// <summary>
		/// An item in the collection has voided (when all items are to be cleared).
		/// </summary>
		Voided = 2,

		/// <summary> Add event</summary>
		Add = 0,

		/// <summary> Remove Event</summary>
		Remove = 1,

		/// <summary> Replace event</summary>
		Replace = 2,

		/// <summary> Move event</summary>
		Move = 3,

		/// <summary> Reset event</summary>
		Reset = 4,
	}
}
