namespace Zenvirel.Concurrency
{
	/// <summary>
	/// Provides ability to cancel some particular element.
	/// </summary>
	public interface ITask
	{
		/// <summary>
		/// Execute.
		/// </summary>
		void Execute();

		/// <summary>
		/// Cancels the item if it is possible without impact on other elements.
		/// </summary>
		void Cancel();
	}
}
