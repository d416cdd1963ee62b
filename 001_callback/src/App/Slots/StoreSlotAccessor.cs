namespace App.Slots {

	/// <summary>
	/// Binds one slot of a ValueStore to the ValueAccessor interface: each read and write forwards
	/// to the store with the index fixed at construction.
	/// </summary>
	internal class StoreSlotAccessor : ValueAccessor {

    private ValueStore store;
    /// <summary>
    /// The -1 initializer is always replaced, since the only constructor assigns the index.
    /// </summary>
    private int index = -1;

    public StoreSlotAccessor(ValueStore e, int i) {
      this.store = e;
      this.index = i;
    }

    public override string ReadText() {
      return store.GetText(index);
    }

    public override void WriteText(string e) {
      store.SetText(index, e);
    }

    public override int ReadNumber() {
      return store.GetNumber(index);
    }

    public override void WriteNumber(int e) {
      store.SetNumber(index, e);
    }

    public override string ReadLabel() {
      return store.GetLabel(index);
    }

    public override void WriteLabel(string e) {
      store.SetLabel(index, e);
    }

  }
}
