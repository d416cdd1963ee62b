/*
 * Two-value event-threading option: 0 means multiple threads, 1 means one worker thread.
 */
namespace callback.CydaVik {
public enum CbfilterSerializeEvents {
	seOnMultipleThreads = 0,
	seOnOneWorkerThread = 1,
}

}
