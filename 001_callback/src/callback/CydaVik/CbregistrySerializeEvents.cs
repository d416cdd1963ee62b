/*
 * Two-value threading option: 0 selects multiple threads, 1 selects a single worker thread.
 */
namespace callback.CydaVik {
public enum CbregistrySerializeEvents {
	seOnMultipleThreads = 0,
	seOnOneWorkerThread = 1,
}

}
