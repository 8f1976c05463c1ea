/*
 * Holds the details of one collection change: its action, the item concerned and, from the
 * three-argument constructor, its position. The two-argument constructor leaves Index at 0. All
 * three values stay settable.
 */
namespace Zenvirel.Emulation {

	/// <summary>
	/// Provides data for the CollectionChanged event.
	/// </summary>
	public class NotifyCollectionChangedEventArgs {

		private NotifyCollectionChangedAction action_;
		private object changedItem_;
		private int index_;

		public NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction action,
			object changedItem) {
			action_ = action;
			changedItem_ = changedItem;
		}

		public NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction action,
			object changedItem,
			int index	) {
			action_ = action;
			changedItem_ = changedItem;
			index_ = index;
		}

		public NotifyCollectionChangedAction Action {
			get { return action_; }
			set { action_ = value; }
		}

		public object ChangedItem {
			get { return changedItem_; }
			set { changedItem_ = value; }
		}

		public int Index {
			get { return index_; }
			set { index_ = value; }
		}
	}
}
