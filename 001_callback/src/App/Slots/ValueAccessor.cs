namespace App.Slots {

	/// <summary>
	/// Reads and writes the text, number and label of one entry.
	/// </summary>
	internal abstract class ValueAccessor {

    public abstract string ReadText();

    public abstract void WriteText(string e);

    public abstract int ReadNumber();

    public abstract void WriteNumber(int e);

    public abstract string ReadLabel();

    public abstract void WriteLabel(string e);

  }
}
