/// Error codes that may be encountered during keyboard operation.
public enum GvrKeyboardError {
  /// Unknown error.
  UNKNOWN = 0,

  /// Could not connect to the Google keyboard service.
  SERVICE_NOT_CONNECTED = 1,

  /// No available keyboard language locales.
  NO_LOCALES_FOUND = 2,

  /// Could not load the Google keyboard SDK shared library.
  SDK_LOAD_FAILED = 3,
}
