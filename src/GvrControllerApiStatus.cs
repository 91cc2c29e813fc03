/// @brief Status codes returned by GvrControllerApi.GetApiStatus().
/// The API status shows whether the service and client APIs are operational.
public enum GvrControllerApiStatus {
  /// Error state (should be interpreted as unknown).
  Error = -1,

  /// The API is in working order.
  Ok = 0,

  /// The current device does not support the Daydream Controller.
  Unsupported = 1,

  /// The API is not authorized to access the controller service.
  NotAuthorized = 2,

  /// The controller service is not installed or is disabled in the settings.
  Unavailable = 3,

  /// The installed Google VR service is out of date.
  ApiServiceObsolete = 4,

  /// The API client is out of date, and should be updated by the app developer.
  ApiClientObsolete = 5,

  /// Generic API failure. The status can be queried again to attempt a recovery.
  ApiMalfunction = 6
}
