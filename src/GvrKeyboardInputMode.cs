/// Input mode for the keyboard.
public enum GvrKeyboardInputMode {
  /// Alphanumerical input.
  DEFAULT = 0,

  /// Numeric input only.
  NUMERIC = 1,
}
