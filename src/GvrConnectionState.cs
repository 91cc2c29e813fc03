/// @brief Represents the connection state between the phone and controller.
public enum GvrConnectionState {
  /// Error state (should be interpreted as unknown).
  Error = -1,

  /// Initial state.
  Disconnected = 0,

  /// Actively trying to find a controller.
  Scanning = 1,

  /// Scan successful, attempting connection handshake.
  Connecting = 2,

  /// Connected and ready for use.
  Connected = 3
}
