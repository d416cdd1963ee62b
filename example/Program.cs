// Plays the host's part: creates each component, sets and reads a property, calls a method and raises one
// event through the native stand-in, printing what the handler answered; CBFS shows its refusal off Windows.
CbmonitorExample.Run();
CbfilterExample.Run();
CBCacheExample.Run();
FUSEExample.Run();
NFSExample.Run();
CBFSExample.Run();
