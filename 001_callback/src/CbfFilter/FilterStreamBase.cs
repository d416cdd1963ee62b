namespace CbfFilter {
    /// <summary>
    /// Base of the native stream wrappers: a finalizer that hands cleanup to ReleaseResources, and
    /// the size and flush calls every wrapper serves.
    /// </summary>
    internal abstract class FilterStreamBase {
        ~FilterStreamBase() {
            ReleaseResources();
        }
        protected abstract void ReleaseResources();
        public abstract long GetSize();
        public abstract void Flush();
    }
}
