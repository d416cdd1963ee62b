/*
 * Same two-value threading option, with 0 for multiple threads and 1 for one worker.
 */
namespace callback.CydaVik {
public enum CbmonitorSerializeEvents {
	seOnMultipleThreads = 0,
	seOnOneWorkerThread = 1,
}

}
