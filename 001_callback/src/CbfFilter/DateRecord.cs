/*
 * Mutable record of an id, four timestamps, a checksum and two strings, each behind a virtual
 * getter and setter so a subclass can serve or store them elsewhere. Clone copies every field
 * through those getters into a fresh DateRecord, and GetNote returns null.
 */
using System;
namespace CbfFilter {
    public class DateRecord {
        private int _id;
        /// <summary>
        /// All four timestamps start at the FILETIME epoch in UTC, built from a zero file time,
        /// rather than at DateTime.MinValue.
        /// </summary>
        private DateTime _created = DateTime.FromFileTimeUtc(0L);
        private DateTime _modified = DateTime.FromFileTimeUtc(0L);
        private DateTime _accessed = DateTime.FromFileTimeUtc(0L);
        private DateTime _changed = DateTime.FromFileTimeUtc(0L);
        private long _checksum;
        /// <summary>
        /// Both strings start empty, not null; the setters store null if handed it, and Clone
        /// passes that on.
        /// </summary>
        private string _name = "";
        private string _owner = "";
        public virtual int GetId() {
            return _id;
        }
        public virtual void SetId(int value) {
            _id = value;
        }
        public virtual DateTime GetCreated() {
            return _created;
        }
        public virtual void SetCreated(DateTime value) {
            _created = value;
        }
        public virtual DateTime GetModified() {
            return _modified;
        }
        public virtual void SetModified(DateTime value) {
            _modified = value;
        }
        public virtual DateTime GetAccessed() {
            return _accessed;
        }
        public virtual void SetAccessed(DateTime value) {
            _accessed = value;
        }
        public virtual DateTime GetChanged() {
            return _changed;
        }
        public virtual void SetChanged(DateTime value) {
            _changed = value;
        }
        public virtual long GetChecksum() {
            return _checksum;
        }
        public virtual void SetChecksum(long value) {
            _checksum = value;
        }
        public virtual string GetName() {
            return _name;
        }
        public virtual void SetName(string value) {
            _name = value;
        }
        public virtual string GetOwner() {
            return _owner;
        }
        public virtual void SetOwner(string value) {
            _owner = value;
        }
        /// <summary>
        /// The copy is always a plain DateRecord, even when called on a subclass, and holds
        /// whatever the virtual getters return at this moment; later changes to either object leave
        /// the other alone.
        /// </summary>
        public virtual object Clone() {
            DateRecord copy = new DateRecord();
            copy.SetId(GetId());
            copy.SetCreated(GetCreated());
            copy.SetModified(GetModified());
            copy.SetAccessed(GetAccessed());
            copy.SetChanged(GetChanged());
            copy.SetChecksum(GetChecksum());
            copy.SetName(GetName());
            copy.SetOwner(GetOwner());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
