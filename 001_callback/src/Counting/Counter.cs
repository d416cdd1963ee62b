/*
 * Stores a count set at construction and an enabled flag, which starts false, exposed through
 * public accessors.
 */
namespace Counting
{
    internal class Counter
    {
        internal Counter(int d)
        {
            count = d;
        }

		internal int count;
		public int GetCount() { return count; }

		internal bool isEnabled;
		public bool GetEnabled() { return isEnabled; }
		public void SetEnabled(bool v) { isEnabled = v; }

	}
}
