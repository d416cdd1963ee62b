/*
 * Event-threading choice with two values: 0 for multiple threads, 1 for one worker thread.
 */
namespace callback.CydaVik {
public enum CbprocessSerializeEvents {
	seOnMultipleThreads = 0,
	seOnOneWorkerThread = 1,
}

}
