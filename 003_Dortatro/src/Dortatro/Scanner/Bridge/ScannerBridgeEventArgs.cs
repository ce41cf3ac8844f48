// The bridge's database-loading, state-machine and vehicle-confirmed event arguments are the
// ones 013 holds (DortaTro.Interfaces.ScannerBridge); the scanner's code names them without that
// namespace.
global using DatabaseLoadingEventArgs = DortaTro.Interfaces.ScannerBridge.DatabaseLoadingEventArgs;
global using StateMachineEntryExitEventArgs = DortaTro.Interfaces.ScannerBridge.StateMachineEntryExitEventArgs;
global using VehicleConfirmedEventArgs = DortaTro.Interfaces.ScannerBridge.VehicleConfirmedEventArgs;
