// Plays the host's part: creates the components that run on this OS, sets and reads a property,
// calls a method and raises one event through the native stand-in.
Console.WriteLine("example: components are joined one by one");
