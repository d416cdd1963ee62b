// Plays the host's part: creates the components that run on this OS, sets and reads a property,
// calls a method and raises one event through the native stand-in, printing what the handler answered.
CbmonitorExample.Run();
CbfilterExample.Run();
CBCacheExample.Run();
FUSEExample.Run();
NFSExample.Run();
CBFSExample.Run();
