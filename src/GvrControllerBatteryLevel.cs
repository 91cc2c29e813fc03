/// Possible controller battery levels.
#pragma warning disable 1591

public enum GvrControllerBatteryLevel {
  /// Error state (should be interpreted as unknown).
  Error = -1,

  /// Initial state.
  Unknown = 0,

  /// Less than 5%.
  CriticalLow = 1,

  /// 5% - 25%.
  Low = 2,

  /// 25% - 75%.
  Medium = 3,

  /// 75% - 90%.
  AlmostFull = 4,

  /// More than 90%.
  Full = 5
}

#pragma warning restore 1591
