namespace App.Slots {

	/// <summary>
	/// Entries by index, each with a text, a number and a label.
	/// </summary>
	internal abstract class ValueStore {

    public abstract string GetText(int index);

    public abstract void SetText(int index, string e);

    public abstract int GetNumber(int index);

    public abstract void SetNumber(int index, int e);

    public abstract string GetLabel(int index);

    public abstract void SetLabel(int index, string e);

  }
}
