/*
 * Exposes a NativeCache through the StatRecord accessor set. Each getter and setter forwards
 * straight to one cache method, with no conversion or checks, and each get/set pair uses the same
 * cache member.
 */
namespace CbfsInterop {
        internal class BindingHost : StatRecord {
                /// <summary>
                /// All reads and writes go through this shared instance, so changes made elsewhere
                /// to the same cache show up here.
                /// </summary>
                private NativeCache cache;
                public BindingHost(NativeCache value) {
                        cache  = value;
                }

                /// <summary>
                /// Size is backed by the cache's expiry ticks, not by any size field.
                /// </summary>
                public override long GetSize() {
                        return cache.GetExpiryTicks();
                }
                public override void SetSize(long value) {
                        cache.SetExpiryTicks(value);
                }
                public override string GetLabel() {
                        return   cache.GetTertiaryText();
                }
                public override void SetLabel(string value) {
                        cache.SetTertiaryText(value);
                }
                /// <summary>
                /// Flags are read from the worker count and passed through unchanged.
                /// </summary>
                public override int GetFlags() {
                        return cache.GetWorkerCount();
                }
                public override void SetFlags(int value) {
                        cache.SetWorkerCount(value);
                }
                /// <summary>
                /// The timestamps are rotated: created uses last-access, modified uses created, and
                /// accessed uses modified. Keep each pair on matching members.
                /// </summary>
                public override long GetCreatedTicks() {
                        return cache.GetLastAccessTicks();
                }
                public override void SetCreatedTicks(long value) {
                        cache.SetLastAccessTicks(value);
                }
                public override long GetModifiedTicks() {
                        return cache.GetCreatedTicks();
                }
                public override void SetModifiedTicks(long value) {
                        cache.SetCreatedTicks(value);
                }
                public override long GetAccessedTicks() {
                        return cache.GetModifiedTicks();
                }
                public override void SetAccessedTicks(long value) {
                        cache.SetModifiedTicks(value);
                }


        }

}
